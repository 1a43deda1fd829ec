/*
 * Exception type for JVOpen result -401, an error inside JV-Link; both constructors pass their
 * text straight to JVOpenExceptionsClass.
 */
using System;

namespace JVExceptions.Exception.JVOpen
{
    /// <summary>
    /// -401 : JV-Link内部エラー
    /// 
    /// JV-Linkの内部でエラーが発生しました。
    /// </summary>
    public class JVLinkInternalErrorException : JVOpenExceptionsClass
    {
        public const int returnCode = -401;
		public const string MESSAGE = "-401 : JV-Link内部エラー" + "\r\n\r\nJV-Linkの内部でエラーが発生しました。";

        public JVLinkInternalErrorException() : base(MESSAGE)
        {
        }

        public JVLinkInternalErrorException(String message) : base(message)
        {
        }
    }
}
