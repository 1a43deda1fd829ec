/*
 * Exception for JVStatus code -502, a failed download caused by a communication or disk error or
 * by a timeout. The message says to remove the cause, call JVClose and start again from JVOpen.
 */
using System;

namespace JVExceptions.Exception.JVStatus
{
    /// <summary>
    /// -502 : ダウンロード失敗(通信エラーやディスクエラーなど)
    /// 
    /// ダウンロード処理に失敗しました。エラーの原因を除去しないかぎり解決しないと思われます。原因を除去できたらJVCloseを呼び出し、JVOpenからの処理をやりなおしてください。
    /// サーバーが混雑している場合のタイムアウトでもこの戻り値が返されることがあります。
    /// </summary>
    public class DownloadFailedException : JVStatusExceptionsClass
    {
        public const int returnCode = -502;
		public const string MESSAGE = "-502 : ダウンロード失敗(通信エラーやディスクエラーなど)" + "\r\n\r\nダウンロード処理に失敗しました。エラーの原因を除去しないかぎり解決しないと思われます。原因を除去できたらJVCloseを呼び出し、JVOpenからの処理をやりなおしてください。" + "サーバーが混雑している場合のタイムアウトでもこの戻り値が返されることがあります。";

        public DownloadFailedException() : base(MESSAGE)
        {
        }

        public DownloadFailedException(String message) : base(message)
        {
        }
    }
}
