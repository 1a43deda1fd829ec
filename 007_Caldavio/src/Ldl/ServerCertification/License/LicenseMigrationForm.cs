/*
 * Lets the user carry an old activation key over as the license key. The caller calls
 * CheckObsoleteLicenseExists first, which loads the key and shows it, and shows the form only if
 * that returns true. OK sends the key to LicenseKeyClass.Register. On acceptance the dialog closes
 * with OK; otherwise it shows the refusal and stays open.
 */
using System;
using System.Windows.Forms;

namespace Ldl.ServerCertification.License
{
    /// <summary>
    /// 旧ソフトのアクティベーションキーをライセンスキーとして引き継ぐ画面です。
    /// キーはライセンスサーバーが認めたときだけ保存します。
    /// </summary>
    public class LicenseMigrationForm : Form
    {
        private System.Windows.Forms.Label promptL;
        private System.Windows.Forms.Label licenseKeyL;
        internal System.Windows.Forms.Label messageL;
        internal System.Windows.Forms.Button okB;
        private System.Windows.Forms.Button cancelB;
        /// <summary>
        /// Set only by CheckObsoleteLicenseExists, so it is null until that has run.
        /// </summary>
        private string obsoleteLicenseKey;

        public LicenseMigrationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 旧ソフトのアクティベーションキーが読み込めるかを確認します。
        /// </summary>
        /// <returns>読み込めればtrue</returns>
        public bool CheckObsoleteLicenseExists()
        {
            Caldavio.ActivationKey.ActivationKey activationKey = new Caldavio.ActivationKey.ActivationKey();
            try
            {
                activationKey.Load();
            }
            catch (Caldavio.ActivationKey.ActivationKey.ActivationKeyInvalidException)
            {
                return false;
            }
            obsoleteLicenseKey = activationKey.ActivationKeyText;
            licenseKeyL.Text = "旧ソフトのキー： " + obsoleteLicenseKey;
            return true;
        }

        private void InitializeComponent()
        {
            this.promptL = new System.Windows.Forms.Label();
            this.licenseKeyL = new System.Windows.Forms.Label();
            this.messageL = new System.Windows.Forms.Label();
            this.okB = new System.Windows.Forms.Button();
            this.cancelB = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // promptL
            // 
            this.promptL.Location = new System.Drawing.Point(12, 12);
            this.promptL.Name = "promptL";
            this.promptL.Size = new System.Drawing.Size(360, 20);
            this.promptL.TabIndex = 0;
            this.promptL.Text = "旧ソフトのライセンスが見つかりました。引き継ぎますか？";
            // 
            // licenseKeyL
            // 
            this.licenseKeyL.Location = new System.Drawing.Point(12, 36);
            this.licenseKeyL.Name = "licenseKeyL";
            this.licenseKeyL.Size = new System.Drawing.Size(360, 20);
            this.licenseKeyL.TabIndex = 1;
            // 
            // messageL
            // 
            this.messageL.Location = new System.Drawing.Point(12, 62);
            this.messageL.Name = "messageL";
            this.messageL.Size = new System.Drawing.Size(360, 60);
            this.messageL.TabIndex = 2;
            // 
            // okB
            // 
            this.okB.Location = new System.Drawing.Point(216, 128);
            this.okB.Name = "okB";
            this.okB.Size = new System.Drawing.Size(75, 23);
            this.okB.TabIndex = 3;
            this.okB.Text = "OK";
            this.okB.UseVisualStyleBackColor = true;
            this.okB.Click += new System.EventHandler(this.okB_Click);
            // 
            // cancelB
            // 
            this.cancelB.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelB.Location = new System.Drawing.Point(297, 128);
            this.cancelB.Name = "cancelB";
            this.cancelB.Size = new System.Drawing.Size(75, 23);
            this.cancelB.TabIndex = 4;
            this.cancelB.Text = "キャンセル";
            this.cancelB.UseVisualStyleBackColor = true;
            // 
            // LicenseMigrationForm
            // 
            this.AcceptButton = this.okB;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelB;
            this.ClientSize = new System.Drawing.Size(384, 163);
            this.Controls.Add(this.promptL);
            this.Controls.Add(this.licenseKeyL);
            this.Controls.Add(this.messageL);
            this.Controls.Add(this.okB);
            this.Controls.Add(this.cancelB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseMigrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ライセンス移行";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void okB_Click(object sender, EventArgs e)
        {
            string refusal = LicenseKeyClass.Register(obsoleteLicenseKey);
            if (refusal == null)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            messageL.Text = refusal;
        }
    }
}
