using System;
using System.Windows.Forms;

namespace Ldl.ServerCertification.License
{
    /// <summary>
    /// ライセンスキーを登録する画面です。キーはライセンスサーバーが認めたときだけ保存します。
    /// </summary>
    public class RegistrationForm : Form
    {
        /// <summary>起動画面が閉じてから画面を作ります。</summary>
        private readonly bool startUpFormClosed = Caldavio.Run.StartUpForm.WaitUntilClosed();

        internal TextBox licenseKeyTB;
        internal Label messageL;
        internal Button okB;
        private Button cancelB;

        public RegistrationForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Label promptL = new Label();
            this.licenseKeyTB = new TextBox();
            this.messageL = new Label();
            this.okB = new Button();
            this.cancelB = new Button();
            promptL.Text = "ライセンスキーを入力してください。";
            promptL.SetBounds(12, 12, 360, 20);
            this.licenseKeyTB.SetBounds(12, 36, 360, 20);
            this.messageL.SetBounds(12, 62, 360, 60);
            this.okB.Text = "OK";
            this.okB.SetBounds(216, 128, 75, 23);
            this.okB.Click += new EventHandler(this.okB_Click);
            this.cancelB.Text = "キャンセル";
            this.cancelB.DialogResult = DialogResult.Cancel;
            this.cancelB.SetBounds(297, 128, 75, 23);
            this.Text = "ユーザー登録";
            this.ClientSize = new System.Drawing.Size(384, 163);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AcceptButton = this.okB;
            this.CancelButton = this.cancelB;
            this.Controls.AddRange(new Control[] { promptL, this.licenseKeyTB, this.messageL, this.okB, this.cancelB });
        }

        private void okB_Click(object sender, EventArgs e)
        {
            string licenseKey = licenseKeyTB.Text.Trim();
            if (licenseKey.Length == 0)
            {
                messageL.Text = "ライセンスキーが入力されていません。";
                return;
            }
            string refusal = LicenseKeyClass.Register(licenseKey);
            if (refusal == null)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            messageL.Text = refusal;
        }
    }
}
