/*
 * Exception for JVStatus code -203, meaning JVStatus ran before JVOpen; VerifyReturnCode throws it
 * only for the pair (JVStatus, -203).
 */
using System;

namespace JVExceptions.Exception.JVStatus
{
    /// <summary>
    /// -203 : JVOpenが行なわれていない
    /// 
    /// JVStatusに先立ってJVOpenが呼ばれていないと思われます。必ずJVOpenを先に呼び出してください。
    /// </summary>
    public class JVOpenNotExecutedException : JVStatusExceptionsClass
    {
        public const int returnCode = -203;
		public const string MESSAGE = "-203 : JVOpenが行なわれていない" + "\r\n\r\nJVStatusに先立ってJVOpenが呼ばれていないと思われます。必ずJVOpenを先に呼び出してください。";

        public JVOpenNotExecutedException() : base(MESSAGE)
        {
        }

        public JVOpenNotExecutedException(String message) : base(message)
        {
        }
    }
}
