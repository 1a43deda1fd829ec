/*
 * Exception for JVStatus code -201, thrown when JVInit has not been called before JVStatus. It is
 * a separate type from the JVRTOpen class with the same code.
 */
using System;

namespace JVExceptions.Exception.JVStatus
{
    /// <summary>
    /// -201 : JVInitが行なわれていない
    /// 
    /// JVStatusに先立ってJVInitが呼ばれていないと思われます。必ずJVInitを先に呼び出してください。
    /// </summary>
    public class JVInitNotExecutedException : JVStatusExceptionsClass
    {
        public const int returnCode = -201;
		public const string MESSAGE = "-201 : JVInitが行なわれていない" + "\r\n\r\nJVStatusに先立ってJVInitが呼ばれていないと思われます。必ずJVInitを先に呼び出してください。";

        public JVInitNotExecutedException() : base(MESSAGE)
        {
        }

        public JVInitNotExecutedException(String message) : base(message)
        {
        }
    }
}
