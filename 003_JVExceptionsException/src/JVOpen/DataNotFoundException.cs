/*
 * Exception type for JVOpen result -1, whose default message tells the caller to end the import
 * with JVClose.
 */
using System;

namespace JVExceptions.Exception.JVOpen
{
    /// <summary>
    /// -1 : 該当データ無し
    /// 
    /// 指定されたパラメータに合致する新しいデータがサーバーに存在しない。又は、最新バージョンが公開され、ユーザーが最新バージョンのダウンロードを選択しました。JVCloseを呼び出して取り込み処理を終了してください。
    /// </summary>
    public class DataNotFoundException : JVOpenExceptionsClass
    {
        /// <summary>
        /// This constant and the text of MESSAGE repeat the code separately, so changing one means
        /// editing the other by hand.
        /// </summary>
        public const int returnCode = -1;
		public const string MESSAGE = "-1 : 該当データ無し" + "\r\n\r\n指定されたパラメータに合致する新しいデータがサーバーに存在しない。又は、最新バージョンが公開され、ユーザーが最新バージョンのダウンロードを選択しました。JVCloseを呼び出して取り込み処理を終了してください。";

        public DataNotFoundException() : base(MESSAGE)
        {
        }

        public DataNotFoundException(String message) : base(message)
        {
        }
    }
}
