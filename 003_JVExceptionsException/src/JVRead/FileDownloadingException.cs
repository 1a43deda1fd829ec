/*
 * Exception type for JVRead/JVGets result -3, a file that is still downloading; the text asks the
 * caller to wait and read again.
 */
namespace JVExceptions.Exception.JVRead
{
    /// <summary>
    /// JVRead/JVGets に -3 を返しました
    /// </summary>
    public class FileDownloadingException : JVReadExceptionsClass
    {
        /// <summary>
        /// A retry case rather than a failure.
        /// </summary>
        public const int returnCode = -3;

        public const string MESSAGE = 
            "-3 : ファイルダウンロード中\r\n\r\n"
            + "読み出そうとするファイルがダウンロードの最中です。少し待ってから読み込みを再開してください。";

        public FileDownloadingException()
            : base(MESSAGE)
        { }

        public FileDownloadingException(string message)
            : base(message)
        { }
    }
}
