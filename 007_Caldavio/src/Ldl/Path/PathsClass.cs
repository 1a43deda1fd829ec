/*
 * Derives every data path from ActivationKey.FOLDER_PATH. DataFolder is its data subfolder, and
 * each Folders field is a subfolder named after a record type. Other classes combine these paths
 * with file names such as Log.txt, LK.dat and the per-date HR files.
 */
namespace Ldl.Path
{
    /// <summary>
    /// データの保存先を扱うクラスです。
    /// ActivationKeyと同じ利用者のアプリケーションデータフォルダの下に data フォルダを置き、
    /// その中にレコード種別ごとのフォルダを置きます。
    /// </summary>
    public class PathsClass
    {
        /// <summary>データフォルダ</summary>
        public static readonly string DataFolder =
            System.IO.Path.Combine(Caldavio.ActivationKey.ActivationKey.FOLDER_PATH, "data");

        /// <summary>
        /// レコード種別ごとのフォルダです。
        /// </summary>
        public static class Folders
        {
            /// <summary>
            /// These are only path strings; nothing here creates the folders, so code that writes
            /// into them needs them to exist.
            /// </summary>
            public static readonly string RA = System.IO.Path.Combine(DataFolder, "RA");
            public static readonly string SE = System.IO.Path.Combine(DataFolder, "SE");
            public static readonly string UM = System.IO.Path.Combine(DataFolder, "UM");
            public static readonly string KS = System.IO.Path.Combine(DataFolder, "KS");
            public static readonly string HR = System.IO.Path.Combine(DataFolder, "HR");
            public static readonly string O1 = System.IO.Path.Combine(DataFolder, "O1");
            public static readonly string O2 = System.IO.Path.Combine(DataFolder, "O2");
            public static readonly string O4 = System.IO.Path.Combine(DataFolder, "O4");
            public static readonly string O5 = System.IO.Path.Combine(DataFolder, "O5");
        }
    }
}
