/*
 * Shows the name and four-part version of the assembly containing this code, read by reflection
 * once InitializeComponent has created the label. The dialog centers on its owner window.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Ldl.Version
{
    /// <summary>
    /// プログラム名とバージョンを表示する画面です。
    /// </summary>
    public class VersionForm : Form
    {
        private System.Windows.Forms.Label versionL;
        private System.Windows.Forms.Button okB;

        public VersionForm()
        {
            InitializeComponent();
            AssemblyName assembly = Assembly.GetExecutingAssembly().GetName();
            this.versionL.Text = assembly.Name + "\r\nバージョン " + assembly.Version.ToString();
        }

        private void InitializeComponent()
        {
            this.versionL = new System.Windows.Forms.Label();
            this.okB = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // versionL
            // 
            this.versionL.Location = new System.Drawing.Point(12, 12);
            this.versionL.Name = "versionL";
            this.versionL.Size = new System.Drawing.Size(260, 40);
            this.versionL.TabIndex = 0;
            // 
            // okB
            // 
            this.okB.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okB.Location = new System.Drawing.Point(197, 60);
            this.okB.Name = "okB";
            this.okB.Size = new System.Drawing.Size(75, 23);
            this.okB.TabIndex = 1;
            this.okB.Text = "OK";
            this.okB.UseVisualStyleBackColor = true;
            // 
            // VersionForm
            // 
            this.AcceptButton = this.okB;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 95);
            this.Controls.Add(this.versionL);
            this.Controls.Add(this.okB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.ResumeLayout(false);

        }
    }
}
