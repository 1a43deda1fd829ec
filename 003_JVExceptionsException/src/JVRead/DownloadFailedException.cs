/*
 * Exception type for JVRead/JVGets result -502, a failed download, derived from
 * JVReadExceptionsClass.
 */
namespace JVExceptions.Exception.JVRead
{
    /// <summary>
    /// JVRead/JVGets に -502 を返しました
    /// </summary>
    public class DownloadFailedException : JVReadExceptionsClass
    {
        public const int returnCode = -502;

        /// <summary>
        /// The guidance says to remove the cause, call JVClose, and start again from JVOpen.
        /// </summary>
        public const string MESSAGE = 
            "-502 : ダウンロード失敗（通信エラーやディスクエラーなど）\r\n\r\n"
            + "ダウンロード処理に失敗しました。エラーの原因を除去しないかぎり解決しないと思われます。原因を除去できたらJVCloseを呼び出し、JVOpenからの処理をやりなおしてください。";

        public DownloadFailedException()
            : base(MESSAGE)
        { }

        public DownloadFailedException(string message)
            : base(message)
        { }
    }
}
