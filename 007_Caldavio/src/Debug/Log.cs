/*
 * Appends one timestamped line per call to Log.txt in the data folder.
 */
using System;
using System.IO;
using Ldl.Path;

namespace Caldavio.Debug
{
    /// <summary>
    /// データフォルダのログファイルに追記するクラスです。
    /// </summary>
    public class Log
    {
        /// <summary>ログファイルのパス</summary>
        public static readonly string FILE_PATH = Path.Combine(PathsClass.DataFolder, "Log.txt");

        /// <summary>
        /// 日時を付けて1行追記します。
        /// </summary>
        public static void Write(string message)
        {
            // AppendAllText opens and closes the file on each call and creates it if absent, but
            // the folder must already exist.
            File.AppendAllText(FILE_PATH, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff ") + message + Environment.NewLine);
        }
    }
}
