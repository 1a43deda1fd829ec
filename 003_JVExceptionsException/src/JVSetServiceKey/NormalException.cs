/*
 * Describes code 0 for JVSetServiceKey, counted as success even when cancel was pressed;
 * VerifyReturnCode has no label for 0 and returns.
 */
using System;

namespace JVExceptions.Exception.JVSetServiceKey
{
    /// <summary>
    /// 0 : 正常（キャンセルボタンが押された場合を含む）
    /// </summary>
    public class NormalException : JVSetServiceKeyExceptionsClass
    {
        public const int returnCode = 0;
		public const string MESSAGE = "0 : 正常（キャンセルボタンが押された場合を含む）";

        public NormalException() : base(MESSAGE)
        {
        }

        public NormalException(String message) : base(message)
        {
        }
    }
}
