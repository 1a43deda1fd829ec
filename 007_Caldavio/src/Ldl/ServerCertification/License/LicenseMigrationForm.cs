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
        private Label licenseKeyL;
        internal Label messageL;
        internal Button okB;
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
            this.licenseKeyL = new Label();
            this.messageL = new Label();
            this.okB = new Button();
            RegistrationForm.Construct(this, "ライセンス移行", "旧ソフトのライセンスが見つかりました。引き継ぎますか？", this.licenseKeyL, this.messageL, this.okB);
            this.okB.Click += new EventHandler(this.okB_Click);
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
