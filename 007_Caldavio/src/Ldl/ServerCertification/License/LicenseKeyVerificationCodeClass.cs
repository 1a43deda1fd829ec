/*
 * Binds a license key to this machine by storing, in LKV.dat, a hash of the key, the hashed
 * Windows code and the drive fingerprint. Register calls Save after the server accepts a key.
 * VerifyVerificationCode recomputes the hash and compares it with the file, so a different key,
 * Windows code or drive gives false.
 */
using System.IO;
using Ldl.HDD;
using Ldl.WindowsCode;

namespace Ldl.ServerCertification.License
{
    /// <summary>
    /// ライセンスキー検証コードを管理します。コードはライセンスキー、Windowsコード、HDDシリアル番号のハッシュ値で、
    /// ライセンスサーバーがキーを認めたときだけキーの横に保存します。
    /// </summary>
    public class LicenseKeyVerificationCodeClass
    {
        /// <summary>ファイルパス</summary>
        public static readonly string FILE_PATH = System.IO.Path.Combine(Ldl.Path.PathsClass.DataFolder, "LKV.dat");

        /// <summary>
        /// 保存された検証コードがこのPCでのライセンスキーのものかを検証します。
        /// </summary>
        /// <returns>一致すればtrue</returns>
        public bool VerifyVerificationCode(string licenseKey)
        {
            if (File.Exists(FILE_PATH) == false)
            {
                // A missing file throws instead of returning false, so callers must handle both
                // outcomes.
                throw new Exceptions.LicenseKeyVerificationCodeNotFoundException("検証コードのファイルがありません。" + FILE_PATH);
            }
            // This is an exact, case-sensitive string comparison; the file holds plain text, not
            // the encrypted form used for LK.dat.
            return File.ReadAllText(FILE_PATH) == Compute(licenseKey);
        }

        /// <summary>
        /// ライセンスキーの検証コードを保存します。
        /// </summary>
        internal void Save(string licenseKey)
        {
            File.WriteAllText(FILE_PATH, Compute(licenseKey));
        }

        private static string Compute(string licenseKey)
        {
            return WindowsCodeClass.Hash(licenseKey + "|" + WindowsCodeClass.GetHashedWindowsCode() + "|" + HDDSerialNumberClass.GetHDDSerialNumber());
        }

        public class Exceptions
        {
            public class LicenseKeyVerificationCodeNotFoundException : JVExceptions.Exception.ExceptionClass
            {
                public const string MESSAGE = "ライセンスキー検証コードが見つかりません。";
                public LicenseKeyVerificationCodeNotFoundException() : base(MESSAGE) { }
                public LicenseKeyVerificationCodeNotFoundException(string message) : base(message) { }
            }
        }
    }
}
