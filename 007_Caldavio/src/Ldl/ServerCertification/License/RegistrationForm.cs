using System;
using System.Windows.Forms;

namespace Ldl.ServerCertification.License
{
    /// <summary>
    /// ライセンスキーを登録する画面です。キーはライセンスサーバーが認めたときだけ保存します。
    /// </summary>
    public class RegistrationForm : Form
    {
        internal TextBox licenseKeyTB;
        internal Label messageL;
        internal Button okB;

        public RegistrationForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.licenseKeyTB = new TextBox();
            this.messageL = new Label();
            this.okB = new Button();
            Construct(this, "ユーザー登録", "ライセンスキーを入力してください。", this.licenseKeyTB, this.messageL, this.okB);
            this.okB.Click += new EventHandler(this.okB_Click);
        }

        /// <summary>
        /// 案内、キーの欄、メッセージ、OKとキャンセルのボタンからなる画面を作ります。
        /// </summary>
        internal static void Construct(Form form, string title, string prompt, Control keyControl, Label messageL, Button okB)
        {
            Label promptL = new Label();
            Button cancelB = new Button();
            promptL.Text = prompt;
            promptL.SetBounds(12, 12, 360, 20);
            keyControl.SetBounds(12, 36, 360, 20);
            messageL.SetBounds(12, 62, 360, 60);
            okB.Text = "OK";
            okB.SetBounds(216, 128, 75, 23);
            cancelB.Text = "キャンセル";
            cancelB.DialogResult = DialogResult.Cancel;
            cancelB.SetBounds(297, 128, 75, 23);
            form.Text = title;
            form.ClientSize = new System.Drawing.Size(384, 163);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.AcceptButton = okB;
            form.CancelButton = cancelB;
            form.Controls.AddRange(new Control[] { promptL, keyControl, messageL, okB, cancelB });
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
