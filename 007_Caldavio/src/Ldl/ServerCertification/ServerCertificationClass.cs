/*
 * Stores the current license key, a hash of this machine's name and OS version, and an HDD serial
 * number as one encrypted file. GetCredentials reads the three values back so they can be compared
 * with fresh ones. Until CertificateCredentials has written the file, GetCredentials leaves its
 * arguments as they were.
 */
using System.IO;
using Ldl.HDD;
using Ldl.ServerCertification.License;
using Ldl.WindowsCode;

namespace Ldl.ServerCertification
{
    /// <summary>
    /// サーバー認証に使った識別情報（ライセンスキー、Windowsコード、HDDシリアル番号）を保存し、後で比べるために読み出します。
    /// </summary>
    public class ServerCertificationClass
    {
        /// <summary>ファイルパス</summary>
        public static readonly string FILE_PATH = System.IO.Path.Combine(Ldl.Path.PathsClass.DataFolder, "SC.dat");

        /// <summary>
        /// 現在のライセンスキーと識別情報を暗号化して保存します。キーがなければPCIdentityNotGottenExceptionです。
        /// </summary>
        public static void CertificateCredentials()
        {
            LicenseKeyClass license = new LicenseKeyClass();
            try
            {
                license.Load();
            }
            catch (LicenseKeyClass.Exceptions.LicenseKeyNotFoundException)
            {
                // A missing key surfaces as PCIdentityNotGottenException with its own message; any
                // other exception from Load passes through unchanged.
                throw new Exceptions.PCIdentityNotGottenException("ライセンスキーが見つかりません。");
            }
            // The order is key, Windows code, then serial, joined with '\n'; GetCredentials splits
            // on the same character and reads indexes 0, 1 and 2 in that order.
            LicenseKeyClass.WriteEncrypted(FILE_PATH, string.Join("\n", license.LicenseKey,
                WindowsCodeClass.GetHashedWindowsCode(), HDDSerialNumberClass.GetHDDSerialNumber()));
        }

        /// <summary>
        /// 保存された識別情報を読み出します。保存されていなければ引数はそのままです。
        /// </summary>
        public static void GetCredentials(ref string licenseKey, ref string windowsCode, ref string hddSerialNumber)
        {
            if (File.Exists(FILE_PATH) == false)
            {
                return;
            }
            // The decrypted text must hold at least three lines; with fewer, the index accesses
            // below throw IndexOutOfRangeException.
            string[] credentials = LicenseKeyClass.ReadEncrypted(FILE_PATH).Split('\n');
            licenseKey = credentials[0];
            windowsCode = credentials[1];
            hddSerialNumber = credentials[2];
        }

        public class Exceptions
        {
            public class PCIdentityNotGottenException : JVExceptions.Exception.ExceptionClass
            {
                public const string MESSAGE = "識別情報を取得できません。";
                public PCIdentityNotGottenException() : base(MESSAGE) { }
                public PCIdentityNotGottenException(string message) : base(message) { }
            }
        }
    }
}
