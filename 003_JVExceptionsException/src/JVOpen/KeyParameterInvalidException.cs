/*
 * Exception type for JVOpen result -114, an invalid key parameter, under JVOpenExceptionsClass.
 */
using System;

namespace JVExceptions.Exception.JVOpen
{
    /// <summary>
    /// -114 : keyパラメータが不正
    /// 
    /// パラメータの渡し方かパラメータの内容に問題があると思われます。サンプルプログラム等を参照し、正しくパラメータがJV-Linkに渡っているか確認してください。
    /// </summary>
    public class KeyParameterInvalidException : JVOpenExceptionsClass
    {
        public const int returnCode = -114;
		/// <summary>
		/// The guidance part is the same as for -111, -112 and -115; only the code and heading line
		/// differ.
		/// </summary>
		public const string MESSAGE = "-114 : keyパラメータが不正" + "\r\n\r\nパラメータの渡し方かパラメータの内容に問題があると思われます。サンプルプログラム等を参照し、正しくパラメータがJV-Linkに渡っているか確認してください。";

        public KeyParameterInvalidException() : base(MESSAGE)
        {
        }

        public KeyParameterInvalidException(String message) : base(message)
        {
        }
    }
}
