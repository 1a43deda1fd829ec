/*
 * Exception type for JVOpen result -411, an HTTP 404 from the server, which the text puts down to
 * a changed registry or a server fault.
 */
using System;

namespace JVExceptions.Exception.JVOpen
{
    /// <summary>
    /// -411 : サーバーエラー（HTTPステータス404 NotFound）
    /// 
    /// レジストリが直接変更されたか、サーバーに問題が発生していると思われます。
    /// </summary>
    public class ServerNotFoundErrorException : JVOpenExceptionsClass
    {
        /// <summary>
        /// Also defined under JVRTOpen with the same value.
        /// </summary>
        public const int returnCode = -411;
		public const string MESSAGE = "-411 : サーバーエラー（HTTPステータス404 NotFound）" + "\r\n\r\nレジストリが直接変更されたか、サーバーに問題が発生していると思われます。";

        public ServerNotFoundErrorException() : base(MESSAGE)
        {
        }

        public ServerNotFoundErrorException(String message) : base(message)
        {
        }
    }
}
