/*
 * Builds a machine fingerprint by joining the computer name and OS version string with '|', then
 * hashing the UTF-8 bytes with SHA-256.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Ldl.WindowsCode
{
    /// <summary>
    /// このWindows環境の識別情報を扱うクラスです。
    /// </summary>
    public class WindowsCodeClass
    {
        /// <summary>
        /// コンピュータ名とOSのバージョンのハッシュ値（SHA-256、16進数）を取得します。
        /// </summary>
        public static string GetHashedWindowsCode()
        {
            return Hash(Environment.MachineName + "|" + Environment.OSVersion.ToString());
        }

        /// <summary>
        /// 文字列のハッシュ値（SHA-256、16進数）を取得します。
        /// </summary>
        public static string Hash(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // BitConverter yields dash-separated pairs like "3F-A0-…"; removing the dashes
                // leaves 64 uppercase hex characters for the 32-byte digest.
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
            }
        }
    }
}
