/*
 * Exception type for JVOpen result -111, a bad dataspec parameter; the parameterless constructor
 * supplies MESSAGE as the Message text.
 */
using System;

namespace JVExceptions.Exception.JVOpen
{
    /// <summary>
    /// -111 : dataspecパラメータが不正
    /// 
    /// パラメータの渡し方かパラメータの内容に問題があると思われます。サンプルプログラム等を参照し、正しくパラメータがJV-Linkに渡っているか確認してください。
    /// </summary>
    public class DataSpecParameterInvalidException : JVOpenExceptionsClass
    {
        public const int returnCode = -111;
		public const string MESSAGE = "-111 : dataspecパラメータが不正" + "\r\n\r\nパラメータの渡し方かパラメータの内容に問題があると思われます。サンプルプログラム等を参照し、正しくパラメータがJV-Linkに渡っているか確認してください。";

        public DataSpecParameterInvalidException() : base(MESSAGE)
        {
        }

        /// <summary>
        /// Use this overload for extra detail, but Message then holds only the passed string.
        /// </summary>
        public DataSpecParameterInvalidException(String message) : base(message)
        {
        }
    }
}
