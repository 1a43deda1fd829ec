/*
 * Exception type for JVRTOpen result -202: a previous JVOpen or JVRTOpen was left without JVClose.
 */
using System;

namespace JVExceptions.Exception.JVRTOpen
{
    /// <summary>
    /// -202 : 前回のJVOpen/JVRTOpenに対してJVCloseが呼ばれていない
    /// 
    /// 前回のオープン処理がJVCloseで終了されていません。新たにオープンする前に必ずJVCloseを呼び出してください。
    /// </summary>
    public class JVCloseNotExecuteException : JVRTOpenExceptionsClass
    {
        public const int returnCode = -202;
		public const string MESSAGE = "-202 : 前回のJVOpen/JVRTOpenに対してJVCloseが呼ばれていない" + "\r\n\r\n前回のオープン処理がJVCloseで終了されていません。新たにオープンする前に必ずJVCloseを呼び出してください。";

        public JVCloseNotExecuteException() : base(MESSAGE)
        {
        }

        /// <summary>
        /// The string overload replaces MESSAGE, so include the -202 prefix if handlers show
        /// Message.
        /// </summary>
        public JVCloseNotExecuteException(String message) : base(message)
        {
        }
    }
}
