/*
 * Describes JVStatus code 0, whose message ties it to the downloaded-file count; VerifyReturnCode
 * throws for no JVStatus code except -201, -203 and -502.
 */
using System;

namespace JVExceptions.Exception.JVStatus
{
    /// <summary>
    /// 0 : 正常（ダウンロード済みファイル数）
    /// </summary>
    public class NormalException : JVStatusExceptionsClass
    {
        public const int returnCode = 0;
		public const string MESSAGE = "0 : 正常（ダウンロード済みファイル数）";

        public NormalException() : base(MESSAGE)
        {
        }

        public NormalException(String message) : base(message)
        {
        }
    }
}
