/*
 * Exception type for JVOpen result -201, JVInit not called before JVOpen or JVRTOpen; the default
 * constructor uses MESSAGE.
 */
using System;

namespace JVExceptions.Exception.JVOpen
{
    /// <summary>
    /// -201 : JVInitが行なわれていない
    /// 
    /// JVOpen/JVRTOpenに先立ってJVInitが呼ばれていないと思われます。必ずJVInitを先に呼び出してください。
    /// </summary>
    public class JVInitNotExecuteException : JVOpenExceptionsClass
    {
        /// <summary>
        /// JVRead has its own -201 type with a different base, so catching one does not catch the
        /// other.
        /// </summary>
        public const int returnCode = -201;
		public const string MESSAGE = "-201 : JVInitが行なわれていない" + "\r\n\r\nJVOpen/JVRTOpenに先立ってJVInitが呼ばれていないと思われます。必ずJVInitを先に呼び出してください。";

        public JVInitNotExecuteException() : base(MESSAGE)
        {
        }

        public JVInitNotExecuteException(String message) : base(message)
        {
        }
    }
}
