/*
 * Exception type for JVRTOpen result -431, an internal server application error; MESSAGE supplies
 * the default Message.
 */
using System;

namespace JVExceptions.Exception.JVRTOpen
{
    /// <summary>
    /// -431 : サーバーエラー（サーバーアプリケーション内部エラー）
    /// 
    /// サーバーの内部でエラーが発生しました。
    /// </summary>
    public class ServerApplicationInternalErrorException : JVRTOpenExceptionsClass
    {
        public const int returnCode = -431;
		public const string MESSAGE = "-431 : サーバーエラー（サーバーアプリケーション内部エラー）" + "\r\n\r\nサーバーの内部でエラーが発生しました。";

        public ServerApplicationInternalErrorException() : base(MESSAGE)
        {
        }

        /// <summary>
        /// Custom text replaces the default instead of extending it.
        /// </summary>
        public ServerApplicationInternalErrorException(String message) : base(message)
        {
        }
    }
}
