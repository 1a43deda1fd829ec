using System.Windows.Forms;

namespace Ldl.ServerCertification.License
{
    /// <summary>
    /// サービス期限が切れたことを知らせる画面です。
    /// </summary>
    public class ServiceExpiredForm : Form
    {
        public ServiceExpiredForm(string licenseKey)
        {
            Construct(this, "サービス期限切れ",
                string.Format("サービス期限が切れています。\r\n\r\nライセンスキー： {0}", licenseKey));
        }

        /// <summary>
        /// 文言とOKボタンだけの画面を作ります。
        /// </summary>
        internal static void Construct(Form form, string title, string message)
        {
            Label messageL = new Label();
            Button okB = new Button();
            messageL.Text = message;
            messageL.SetBounds(12, 12, 360, 80);
            okB.Text = "OK";
            okB.DialogResult = DialogResult.OK;
            okB.SetBounds(297, 98, 75, 23);
            form.Text = title;
            form.ClientSize = new System.Drawing.Size(384, 133);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.AcceptButton = okB;
            form.Controls.AddRange(new Control[] { messageL, okB });
        }
    }
}
