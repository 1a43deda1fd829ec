using System.Reflection;
using System.Windows.Forms;

namespace Ldl.Version
{
    /// <summary>
    /// プログラム名とバージョンを表示する画面です。
    /// </summary>
    public class VersionForm : Form
    {
        public VersionForm()
        {
            AssemblyName assembly = Assembly.GetExecutingAssembly().GetName();
            Label label = new Label();
            label.Text = assembly.Name + "\r\nバージョン " + assembly.Version.ToString();
            label.SetBounds(12, 12, 260, 40);
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(197, 60, 75, 23);
            this.Text = "バージョン情報";
            this.ClientSize = new System.Drawing.Size(284, 95);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = ok;
            this.Controls.Add(label);
            this.Controls.Add(ok);
        }
    }
}
