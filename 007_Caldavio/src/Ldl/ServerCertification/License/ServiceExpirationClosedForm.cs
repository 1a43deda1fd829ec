/*
 * Notifies the user that the service period is ending. It shows the remaining days and the license
 * key, filled into the label after InitializeComponent has created it; OK closes with
 * DialogResult.OK.
 */
using System.Windows.Forms;

namespace Ldl.ServerCertification.License
{
    /// <summary>
    /// サービス期限が近いことを知らせる画面です。
    /// </summary>
    public class ServiceExpirationClosedForm : Form
    {
        private System.Windows.Forms.Label messageL;
        private System.Windows.Forms.Button okB;

        public ServiceExpirationClosedForm(int remainingDays, string licenseKey)
        {
            InitializeComponent();
            this.messageL.Text = string.Format("サービス期限まであと{0}日です。\r\n\r\nライセンスキー： {1}", remainingDays, licenseKey);
        }

        private void InitializeComponent()
        {
            this.messageL = new System.Windows.Forms.Label();
            this.okB = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageL
            // 
            this.messageL.Location = new System.Drawing.Point(12, 12);
            this.messageL.Name = "messageL";
            this.messageL.Size = new System.Drawing.Size(360, 80);
            this.messageL.TabIndex = 0;
            // 
            // okB
            // 
            this.okB.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okB.Location = new System.Drawing.Point(297, 98);
            this.okB.Name = "okB";
            this.okB.Size = new System.Drawing.Size(75, 23);
            this.okB.TabIndex = 1;
            this.okB.Text = "OK";
            this.okB.UseVisualStyleBackColor = true;
            // 
            // ServiceExpirationClosedForm
            // 
            this.AcceptButton = this.okB;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 133);
            this.Controls.Add(this.messageL);
            this.Controls.Add(this.okB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceExpirationClosedForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "サービス期限が近づいています";
            this.ResumeLayout(false);

        }
    }
}
