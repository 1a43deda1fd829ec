/*
 * Exception type for JVOpen result -2, the user pressing cancel in the setup dialog; like -1, the
 * text says to finish with JVClose.
 */
using System;

namespace JVExceptions.Exception.JVOpen
{
    /// <summary>
    /// -2 : セットアップダイアログでキャンセルが押される
    /// 
    /// セットアップ用データの取り込み時にユーザーがダイアログでキャンセルを押しました。JVCloseを呼び出して取り込み処理を終了してください。
    /// </summary>
    public class SetupDialogCanceledException : JVOpenExceptionsClass
    {
        /// <summary>
        /// A user choice rather than a fault, yet it is modelled as an exception like the error
        /// codes.
        /// </summary>
        public const int returnCode = -2;
		public const string MESSAGE = "-2 : セットアップダイアログでキャンセルが押される" + "\r\n\r\nセットアップ用データの取り込み時にユーザーがダイアログでキャンセルを押しました。JVCloseを呼び出して取り込み処理を終了してください。";

        public SetupDialogCanceledException() : base(MESSAGE)
        {
        }

        public SetupDialogCanceledException(String message) : base(message)
        {
        }
    }
}
