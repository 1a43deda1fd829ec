/*
 * Hashes the name, label, format and size of the drive that holds the user's application data
 * folder, for use as a machine fingerprint.
 */
using System;
using System.IO;
using Ldl.WindowsCode;

namespace Ldl.HDD
{
    /// <summary>
    /// システムドライブの識別情報を扱うクラスです。
    /// </summary>
    public class HDDSerialNumberClass
    {
        /// <summary>
        /// OSが報告するシステムドライブの情報（名前、ボリュームラベル、ファイルシステム、容量）のハッシュ値を取得します。
        /// </summary>
        public static string GetHDDSerialNumber()
        {
            string root = System.IO.Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            DriveInfo drive = new DriveInfo(root);
            // Relabeling or reformatting the drive changes this hash.
            return WindowsCodeClass.Hash(drive.Name + "|" + drive.VolumeLabel + "|" + drive.DriveFormat + "|" + drive.TotalSize);
        }
    }
}
