/*
 * Exception type for JVRTOpen result -412, the server returning HTTP 403, derived from
 * JVRTOpenExceptionsClass.
 */
using System;

namespace JVExceptions.Exception.JVRTOpen
{
    /// <summary>
    /// -412 : サーバーエラー（HTTPステータス403 Forbidden）
    /// 
    /// サーバーに問題が発生していると思われます。
    /// </summary>
    public class ServerForbiddenErrorException : JVRTOpenExceptionsClass
    {
        /// <summary>
        /// -411 covers HTTP 404, and -413 covers any status besides 200, 403 and 404.
        /// </summary>
        public const int returnCode = -412;
		public const string MESSAGE = "-412 : サーバーエラー（HTTPステータス403 Forbidden）" + "\r\n\r\nサーバーに問題が発生していると思われます。";

        public ServerForbiddenErrorException() : base(MESSAGE)
        {
        }

        public ServerForbiddenErrorException(String message) : base(message)
        {
        }
    }
}
