/*
 * Describes success code 0 for JVRTOpen; VerifyReturnCode has no label for 0, so a successful call
 * throws nothing.
 */
using System;

namespace JVExceptions.Exception.JVRTOpen
{
    /// <summary>
    /// 0 : 正常
    /// </summary>
    public class NormalException : JVRTOpenExceptionsClass
    {
        public const int returnCode = 0;
		public const string MESSAGE = "0 : 正常";

        public NormalException() : base(MESSAGE)
        {
        }

        public NormalException(String message) : base(message)
        {
        }
    }
}
