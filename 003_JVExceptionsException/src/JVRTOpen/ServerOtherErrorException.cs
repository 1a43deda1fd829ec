/*
 * Exception type for JVRTOpen result -413, any server HTTP status other than 200, 403 or 404.
 */
using System;

namespace JVExceptions.Exception.JVRTOpen
{
    /// <summary>
    /// -413 : サーバーエラー（HTTPステータス200,403,404以外）
    /// 
    /// サーバーでその他のエラーが発生しました。
    /// </summary>
    public class ServerOtherErrorException : JVRTOpenExceptionsClass
    {
        /// <summary>
        /// The fallback among the -41x server codes.
        /// </summary>
        public const int returnCode = -413;
		public const string MESSAGE = "-413 : サーバーエラー（HTTPステータス200,403,404以外）" + "\r\n\r\nサーバーでその他のエラーが発生しました。";

        public ServerOtherErrorException() : base(MESSAGE)
        {
        }

        public ServerOtherErrorException(String message) : base(message)
        {
        }
    }
}
