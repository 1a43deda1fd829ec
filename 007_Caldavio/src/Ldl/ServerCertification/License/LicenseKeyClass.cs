/*
 * Keeps the license key in LK.dat as encrypted text and registers new keys with the license
 * server. Register sends the key with the hashed Windows code and the drive fingerprint. Only
 * after the server returns a status does it write LK.dat and then LKV.dat through
 * LicenseKeyVerificationCodeClass. Load reads the key back through ReadEncrypted. ReadEncrypted
 * and WriteEncrypted use the same cipher key, IV and shift_jis encoding, so what one writes the
 * other can read.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Web.Services.Protocols;
using Ldl.com.kamui_srv.www;
using Ldl.HDD;
using Ldl.WindowsCode;

namespace Ldl.ServerCertification.License
{
    /// <summary>
    /// ライセンスキーを管理します。キーはActivationKeyと同じ方法で暗号化してデータフォルダに保存します。
    /// </summary>
    public class LicenseKeyClass
    {
        /// <summary>ファイルパス</summary>
        public static readonly string FILE_PATH = System.IO.Path.Combine(Ldl.Path.PathsClass.DataFolder, "LK.dat");

        /// <summary>
        /// Null after the parameterless constructor until Load succeeds.
        /// </summary>
        private string licenseKey;

        public LicenseKeyClass()
        {
        }

        public LicenseKeyClass(string licenseKey)
        {
            this.licenseKey = licenseKey;
        }

        /// <summary>
        /// ファイルからライセンスキーを読み込みます。
        /// </summary>
        public void Load()
        {
            // A missing file is reported separately from a file that exists but can't be read.
            if (File.Exists(FILE_PATH) == false)
            {
                throw new Exceptions.LicenseKeyNotFoundException("ライセンスキーが保存されていません。");
            }
            try
            {
                // Every failure, read errors as well as decryption errors, becomes
                // LicenseKeyInvalidException, and the original exception is dropped.
                licenseKey = ReadEncrypted(FILE_PATH);
            }
            catch
            {
                throw new Exceptions.LicenseKeyInvalidException("ライセンスキーを復号できません。");
            }
        }

        /// <summary>
        /// ライセンスキーを暗号化してファイルに保存します。
        /// </summary>
        internal void Save()
        {
            WriteEncrypted(FILE_PATH, licenseKey);
        }

        /// <summary>
        /// ライセンスキーのファイルを削除します。
        /// </summary>
        public static void Remove()
        {
            // File.Delete does not throw when the file is absent; LKV.dat is left in place.
            File.Delete(FILE_PATH);
        }

        /// <summary>
        /// ライセンスサーバーにキーを問い合わせ、認められたときだけキーと検証コードを保存します。
        /// </summary>
        /// <returns>認められたときはnull、それ以外は利用者に示すメッセージ</returns>
        internal static string Register(string licenseKey)
        {
            try
            {
                // Only SoapException and WebException are turned into messages; any other
                // exception propagates to the caller.
                ServiceStatusClass serviceStatus = new KamuiWorking().GetServiceStatus(licenseKey,
                    WindowsCodeClass.GetHashedWindowsCode(), HDDSerialNumberClass.GetHDDSerialNumber());
                // A null status means the server does not know the key, and nothing is saved.
                if (serviceStatus == null)
                {
                    return "ライセンスキーが登録されていません。";
                }
            }
            catch (SoapException exc)
            {
                return "ライセンスサーバーが登録を認めませんでした。\r\n" + exc.Message;
            }
            catch (WebException exc)
            {
                return "ライセンスサーバーに接続できませんでした。\r\n" + exc.Message;
            }
            // The key is written before its verification code; an IO error in either write
            // propagates out of Register instead of becoming a message.
            new LicenseKeyClass(licenseKey).Save();
            new LicenseKeyVerificationCodeClass().Save(licenseKey);
            return null;
        }

        /// <summary>
        /// 暗号化されたファイルを読み込み、復号した文字列を返します。
        /// </summary>
        internal static string ReadEncrypted(string filePath)
        {
            CryptographyDll.CryptographyClass cc = new CryptographyDll.CryptographyClass(Caldavio.Cryptography.Key.RIJNDAEL_KEY, Caldavio.Cryptography.Key.RIJNDAEL_IV);
            // The ciphertext is read as shift_jis text, matching how WriteEncrypted stores it.
            return cc.Decrypt(File.ReadAllText(filePath, Encoding.GetEncoding("shift_jis")));
        }

        /// <summary>
        /// 文字列を暗号化してファイルに書き込みます。
        /// </summary>
        internal static void WriteEncrypted(string filePath, string text)
        {
            CryptographyDll.CryptographyClass cc = new CryptographyDll.CryptographyClass(Caldavio.Cryptography.Key.RIJNDAEL_KEY, Caldavio.Cryptography.Key.RIJNDAEL_IV);
            File.WriteAllText(filePath, cc.Encrypt(text), Encoding.GetEncoding("shift_jis"));
        }

        /// <summary>ライセンスキー</summary>
        public string LicenseKey
        {
            get { return licenseKey; }
        }

        /// <summary>
        /// All exceptions here derive from LicenseKeyExceptions, so a caller can catch that one
        /// type.
        /// </summary>
        public class Exceptions
        {
            public class LicenseKeyExceptions : JVExceptions.Exception.ExceptionClass
            {
                public LicenseKeyExceptions() { }
                public LicenseKeyExceptions(string message) : base(message) { }
            }
            public class LicenseKeyNotFoundException : LicenseKeyExceptions
            {
                public const string MESSAGE = "ライセンスキーが保存されていません。";
                public LicenseKeyNotFoundException() : base(MESSAGE) { }
                public LicenseKeyNotFoundException(string message) : base(message) { }
            }
            public class LicenseKeyInvalidException : LicenseKeyExceptions
            {
                public const string MESSAGE = "ライセンスキーが不正です。";
                public LicenseKeyInvalidException() : base(MESSAGE) { }
                public LicenseKeyInvalidException(string message) : base(message) { }
            }
        }
    }
}
