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
        /// <summary>起動画面が閉じてから画面を作ります。</summary>
        private readonly bool startUpFormClosed = Caldavio.Run.StartUpForm.WaitUntilClosed();

        private Label licenseKeyL;
        internal Label messageL;
        internal Button okB;
        private Button cancelB;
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
            Label promptL = new Label();
            this.licenseKeyL = new Label();
            this.messageL = new Label();
            this.okB = new Button();
            this.cancelB = new Button();
            promptL.Text = "旧ソフトのライセンスが見つかりました。引き継ぎますか？";
            promptL.SetBounds(12, 12, 360, 20);
            this.licenseKeyL.SetBounds(12, 36, 360, 20);
            this.messageL.SetBounds(12, 62, 360, 60);
            this.okB.Text = "OK";
            this.okB.SetBounds(216, 128, 75, 23);
            this.okB.Click += new EventHandler(this.okB_Click);
            this.cancelB.Text = "キャンセル";
            this.cancelB.DialogResult = DialogResult.Cancel;
            this.cancelB.SetBounds(297, 128, 75, 23);
            this.Text = "ライセンス移行";
            this.ClientSize = new System.Drawing.Size(384, 163);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AcceptButton = this.okB;
            this.CancelButton = this.cancelB;
            this.Controls.AddRange(new Control[] { promptL, this.licenseKeyL, this.messageL, this.okB, this.cancelB });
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
