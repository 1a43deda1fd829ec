/*
 * Exception type for JVRTOpen result -421; MESSAGE calls it an invalid server response, and the
 * type derives from JVRTOpenExceptionsClass.
 */
using System;

namespace JVExceptions.Exception.JVRTOpen
{
    /// <summary>
    /// -421 : サーバーエラー（サーバーの応答が不正）
    /// 
    /// サーバーの応答が不正です。
    /// </summary>
    public class ServerNotRespondException : JVRTOpenExceptionsClass
    {
        /// <summary>
        /// Same value as JVOpen's -421.
        /// </summary>
        public const int returnCode = -421;
		public const string MESSAGE = "-421 : サーバーエラー（サーバーの応答が不正）" + "\r\n\r\nサーバーの応答が不正です。";

        public ServerNotRespondException() : base(MESSAGE)
        {
        }

        public ServerNotRespondException(String message) : base(message)
        {
        }
    }
}
