/*
 * Collects the three activation key parts in three text boxes and moves focus forward
 * automatically as the first two fill. The register button checks lengths and checksums before
 * saving the key. Validation accumulates into one flag, so every check runs and a single error
 * message is shown on the third box. Only when every check passes is the key saved and the dialog
 * result set to OK, which closes a modally shown form.
 */
using System;
using System.Windows.Forms;

namespace Caldavio.ActivationKey
{
    /// <summary>
    /// アクティベーションキーを登録するためのフォームクラスです。
    /// </summary>
    public partial class ActivationKeyRegistrationForm : Form
    {
        /// <summary>
        /// フォームを初期化する。
        /// </summary>
        public ActivationKeyRegistrationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 「アクティベーションキー1」に文字変更がされたときの処理。
        /// </summary>
        /// <param name="sender">this</param>
        /// <param name="e">イベント引数</param>
        private void licenseKeyTB1_TextChanged(object sender, EventArgs e)
        {
            // ライセンスキー１が12桁に達したら、自動的に次のライセンスキーへ
            if (activationKeyTB1.TextLength == 12)
            {
                // TextChanged fires for each edit, including paste, so reaching twelve characters
                // by any means moves focus to the second box with its text selected for
                // overwriting.
                activationKeyTB2.Focus();
                activationKeyTB2.SelectAll();
            }
        }

        /// <summary>
        /// 「アクティベーションキー2」に文字変更がされたときの処理。
        /// </summary>
        /// <param name="sender">this</param>
        /// <param name="e">イベント引数</param>
        private void licenseKeyTB2_TextChanged(object sender, EventArgs e)
        {
            // ライセンスキー２が4桁に達したら、自動的に次のライセンスキーへ
            if (activationKeyTB2.TextLength == 4)
            {
                // The same hand-off happens at four characters. The third box has no TextChanged
                // handler, so focus stays there once it fills.
                activationKeyTB3.Focus();
                activationKeyTB3.SelectAll();
            }
        }

        /// <summary>
        /// フォームがロードされたときの処理。
        /// </summary>
        /// <param name="sender">this</param>
        /// <param name="e">イベント引数</param>
        private void ActivationKeyRegistrationForm_Load(object sender, EventArgs e)
        {
            activationKeyTB1.Focus();
            activationKeyTB1.SelectAll();
        }

        /// <summary>
        /// 「アクティベーションキー」ボタンが押されたときの処理。
        /// </summary>
        /// <param name="sender">this</param>
        /// <param name="e">イベント引数</param>
        private void licenseKeyB_Click(object sender, EventArgs e)
        {
            // ライセンスキー登録ボタンを押されたときの処理

            bool result = true;

            // ライセンスキーテキストボックスより文字列を取得する
            string actvationKey1 = activationKeyTB1.Text;
            string actvationKey2 = activationKeyTB2.Text;
            string actvationKey3 = activationKeyTB3.Text;

            // 桁数検証
            if (actvationKey1.Length != 12)
            {
                result = false;
            }
            if (actvationKey2.Length != 4)
            {
                result = false;
            }
            if (actvationKey3.Length != 3)
            {
                result = false;
            }

            // アクティベーションキー検証
            Caldavio.ActivationKey.ActivationKey activationKey = new Caldavio.ActivationKey.ActivationKey(actvationKey1, actvationKey2, actvationKey3);
            // Verify runs even when a length check already failed. A non-digit in the first part
            // makes it throw FormatException, which is treated below as a mismatch.
            try
            {
                if (!activationKey.Verify())
                {
                    result = false;
                }
            }
            catch (FormatException)
            {
                // 数字以外が入力された場合
                result = false;
            }

            // 検証に失敗した時の処理
            if (!result)
            {
                // The error icon is attached to the third box whichever part failed, and focus
                // returns to the first box with its text selected.
                errorProvider1.SetError(activationKeyTB3, "アクティベーションキーが不正です。");

                activationKeyTB1.Focus();
                activationKeyTB1.SelectAll();

                // Returning here skips Save, so nothing is written for a rejected key. An
                // exception from Save below is not caught in this handler and leaves DialogResult
                // unset.
                return;
            }

            // データ保存
            activationKey.Save();

            // 正常終了
            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// 「アクティベーションキー1」でマウスの左ボタンが離されたときの処理
        /// </summary>
        /// <param name="sender">this</param>
        /// <param name="e">イベント引数</param>
        private void licenseKeyTB1_MouseUp(object sender, MouseEventArgs e)
        {
            // A click selects the whole text, so typing after a click replaces the part instead of
            // inserting into it.
            activationKeyTB1.Focus();
            activationKeyTB1.SelectAll();
        }

        /// <summary>
        /// 「アクティベーションキー2」でマウスの左ボタンが離されたときの処理
        /// </summary>
        /// <param name="sender">this</param>
        /// <param name="e">イベント引数</param>
        private void licenseKeyTB2_MouseUp(object sender, MouseEventArgs e)
        {
            activationKeyTB2.Focus();
            activationKeyTB2.SelectAll();
        }

        /// <summary>
        /// 「アクティベーションキー3」でマウスの左ボタンが離されたときの処理
        /// </summary>
        /// <param name="sender">this</param>
        /// <param name="e">イベント引数</param>
        private void licenseKeyTB3_MouseUp(object sender, MouseEventArgs e)
        {
            activationKeyTB3.Focus();
            activationKeyTB3.SelectAll();
        }
    }
}
