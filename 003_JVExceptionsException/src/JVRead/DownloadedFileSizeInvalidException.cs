/*
 * Exception type for JVRead/JVGets result -402, a downloaded file of size zero, under
 * JVReadExceptionsClass.
 */
namespace JVExceptions.Exception.JVRead
{
    /// <summary>
    /// JVRead/JVGets に -402 を返しました
    /// </summary>
    public class DownloadedFileSizeInvalidException : JVReadExceptionsClass
    {
        /// <summary>
        /// -403 is the counterpart for bad contents; both share the same recovery text, so only
        /// this code and the heading tell them apart.
        /// </summary>
        public const int returnCode = -402;

        public const string MESSAGE = 
            "-402 : ダウンロードしたファイルが異常（ファイルサイズ=0）\r\n\r\n"
            + "ダウンロード中に何らかの問題が発生しファイルが異常な状態になったと思われます。JVFileDeleteで該当ファイル（JVRead/JVGetsから戻されたファイル名）を削除し、再度JVOpenからの処理をやりなおしてください。";

        public DownloadedFileSizeInvalidException()
            : base(MESSAGE)
        { }

        public DownloadedFileSizeInvalidException(string message)
            : base(message)
        { }
    }
}
