/*
 * Exception type for JVRTOpen result -303, a blank usage key; the parameterless constructor uses
 * MESSAGE.
 */
using System;

namespace JVExceptions.Exception.JVRTOpen
{
    /// <summary>
    /// -303 : 利用キーが設定されていない
    /// 
    /// 利用キーが空です。JV-Linkの設定で利用キーを設定してください。
    /// </summary>
    public class ServiceKeyNotSetException : JVRTOpenExceptionsClass
    {
        public const int returnCode = -303;
		public const string MESSAGE = "-303 : 利用キーが設定されていない" + "\r\n\r\n利用キーが空です。JV-Linkの設定で利用キーを設定してください。";

        public ServiceKeyNotSetException() : base(MESSAGE)
        {
        }

        /// <summary>
        /// Passing text drops the default -303 wording.
        /// </summary>
        public ServiceKeyNotSetException(String message) : base(message)
        {
        }
    }
}
