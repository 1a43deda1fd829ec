/*
 * Exception type for JVRead/JVGets result -403, a downloaded file with bad contents; the default
 * Message is MESSAGE.
 */
namespace JVExceptions.Exception.JVRead
{
    /// <summary>
    /// JVRead/JVGets に -403 を返しました
    /// </summary>
    public class DownloadedFileDataInvalidException : JVReadExceptionsClass
    {
        public const int returnCode = -403;

        /// <summary>
        /// The guidance matches -402 word for word: delete the file with JVFileDelete, then restart
        /// from JVOpen.
        /// </summary>
        public const string MESSAGE = 
            "-403 : ダウンロードしたファイルが異常（データ内容）\r\n\r\n"
            + "ダウンロード中に何らかの問題が発生しファイルが異常な状態になったと思われます。JVFileDeleteで該当ファイル（JVRead/JVGetsから戻されたファイル名）を削除し、再度JVOpenからの処理をやりなおしてください。";

        public DownloadedFileDataInvalidException()
            : base(MESSAGE)
        { }

        public DownloadedFileDataInvalidException(string message)
            : base(message)
        { }
    }
}
