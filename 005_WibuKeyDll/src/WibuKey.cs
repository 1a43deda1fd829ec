/*
 * Checks a WIBU-KEY dongle for a fixed firm code and user code through the WIBUKEYLib wrapper,
 * either only validating it or also reading its serial text. Each operation creates its own
 * Wibukey object, sets the codes and check modes, calls CheckBox, then reads LastErrorCode, so no
 * state is shared between calls. A finally block releases access with UnAccess and PurgeAll
 * whether the check passes or fails. A nonzero error code becomes a ValidWibuKeyNotFountException;
 * GetSerialNumber turns it into a null result, while CheckWibuKey lets it reach the caller.
 */
using System;
// WIBUKEYLibのインポート
using WIBUKEYLib;
using System.Windows.Forms;

namespace WibuKeyDll
{
    public class WibuKey
    {
        private const int FIRM_CODE = 3727;
        private const int USER_CODE = 1111;

        public WibuKey()
        {
        }

        private static string GetSerialNumberOperation()
        {
            string sn = "";
            // WIBUKeyライブラリのオブジェクトを生成
            Wibukey wb = new WibukeyClass();

            try
            {
                // FireCodeとUserCode、その他必要なオプションを設定する。
                wb.FirmCode = FIRM_CODE;
                wb.UserCode = USER_CODE;
                // The expiration date is checked but the limit counter is not decremented, so
                // reading the serial does not consume a count on the key.
                wb.ExpirationDateCheckMode = true;
                wb.LimitCounterDecrementMode = false;
                // CheckBoxメソッドで、対象コードと一致してるか判断する。
                wb.CheckBox();
                // Zero means CheckBox found a matching key, and any other value is treated as
                // failure.
                if (wb.LastErrorCode == 0)
                {
                    // 取得したウィブーボックスのUsedWibuBoxプロパティに、使用している正常なWIBU-KEYが格納されている。
                    var wibuBox = (WibuBoxClass) wb.UsedWibuBox;
                    try
                    {
                        // WIBU-KEYのシリアル番号
                        sn = wibuBox.SerialText;
                    }
                    finally
                    {
                        // Purge runs even if reading SerialText throws, releasing the box object
                        // before the outer finally releases wb.
                        wibuBox.Purge();
                    }
                }
                else
                {
                    // もしCheckBox()にて失敗した場合は例外を投げる。
                    var errorText =
                        $"有効なWIBU-KEYが検出できませんでした。\r\n\r\nWIBU-KEYが有効でないか、あるいは正しく装着・認識されていません。\r\nデバイスマネージャーで認識されているか確認してください。\r\nさらにWIBU-KEYに設定されたFirmCodeとUserCode、ExpirationDate、LimitCounterが有効か確認してください。\r\n\r\n詳細：\r\n{wb.LastErrorCode.ToString()}\r\n{wb.LastErrorText}";
                    throw new Exceptions.ValidWibuKeyNotFountException(errorText);
                }
            }
            finally
            {
                // Runs on both the success path and the thrown-exception path, so the key is
                // released before the exception reaches GetSerialNumber.
                wb.UnAccess();
                wb.PurgeAll();
            }

            return sn;
        }

        public static string GetSerialNumber(bool showErrorMessage)
        {
            // result stays null whenever the key check fails, whether or not the dialog is shown;
            // exception types other than ValidWibuKeyNotFountException are not caught and
            // propagate.
            string result = null;
            try
            {
                result = GetSerialNumberOperation();
            }
            catch (Exceptions.ValidWibuKeyNotFountException e)
            {
                if (showErrorMessage)
                {
                    string errorText =
                        $"シリアル番号を取得できませんでした。\r\n\r\n適切なFirmCode及びUserCodeが設定されているWibuKeyを検出できませんでした。\r\n適切に設定されたWibuKeyを装着してください。\r\n装着しているにも関わらずこのエラーが発生する場合は、適切にFirmCode及びUserCodeが設定されていない可能性があります。\r\n\r\n詳細：\r\n{e.Message}";
                    MessageBox.Show(errorText, "WibuKeyを検出できません。", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return result;
                }
            }

            return result;
        }

        public static void CheckWibuKey()
        {
            CheckWibuKey(new Form());
        }
        public static void CheckWibuKey(Form form)
        {
            // This overload turns on both the limit counter decrement and the expiration check,
            // unlike the serial lookup, which leaves decrement off.
            CheckWibuKey(form, true, true);
        }
        public static void CheckWibuKey(Form form, bool limitCounterDecrementMode, bool expirationDateCheckMode)
        {
            Wibukey wb = new WibukeyClass();
            try
            {
                // FireCodeとUserCode、その他必要なオプションを設定する。
                wb.FirmCode = FIRM_CODE;
                wb.UserCode = USER_CODE;
                wb.ExpirationDateCheckMode = expirationDateCheckMode;
                wb.LimitCounterDecrementMode = limitCounterDecrementMode;
                // CheckBoxメソッドで、対象コードと一致してるか判断する。
                wb.CheckBox();
                if (wb.LastErrorCode != 0)
                {
                    // もしCheckBox()にて失敗した場合は例外を投げる。
                    string errorText = $"\r\nエラーコード: {wb.LastErrorCode}\r\nエラー内容: {wb.LastErrorText}";
                    // The raw error code and text are stored separately so callers can read
                    // WkErrorCode and WkErrorMessage instead of parsing the formatted message.
                    throw new Exceptions.ValidWibuKeyNotFountException(errorText, Convert.ToInt32(wb.LastErrorCode), wb.LastErrorText);
                }
            }
            finally
            {
                wb.UnAccess();
                wb.PurgeAll();
            }
        }

        public class Exceptions
        {
            /// <summary>
            /// Base type for the exceptions here, so catching it also catches
            /// ValidWibuKeyNotFountException.
            /// </summary>
            public class WibuKeyExceptions : Exception
            {
                public WibuKeyExceptions(){}
                public WibuKeyExceptions(string message) : base(message)
                {
                }
            }
            public class ValidWibuKeyNotFountException : WibuKeyExceptions
            {
                public const string MESSAGE = "正常なWibuKeyが見つかりませんでした。";
                private int wkErrorCode;
                public int WkErrorCode
                {
                    get { return wkErrorCode; }
                }
                private string wkErrorMessage;
                public string WkErrorMessage {
                    get => wkErrorMessage;
                }

                /// <summary>
                /// With no arguments the fixed MESSAGE is used, WkErrorCode stays 0 and
                /// WkErrorMessage stays null.
                /// </summary>
                public ValidWibuKeyNotFountException() : base(MESSAGE)
                {
                }

                /// <summary>
                /// Used by the serial lookup, which puts the error code and text only in the
                /// message, so WkErrorCode reads 0 here.
                /// </summary>
                public ValidWibuKeyNotFountException(string message) : base(message)
                {
                }
                
                public ValidWibuKeyNotFountException(string message, int wkErrorCode, string wkErrorMessage) : base(message)
                {
                    this.wkErrorCode = wkErrorCode;
                    this.wkErrorMessage = wkErrorMessage;
                }
            }
        }
    }
}
