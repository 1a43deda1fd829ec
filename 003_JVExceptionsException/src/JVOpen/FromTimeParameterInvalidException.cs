/*
 * Exception type for JVOpen result -112, an invalid fromtime argument, derived from
 * JVOpenExceptionsClass so handlers can catch the group or this case alone.
 */
using System;

namespace JVExceptions.Exception.JVOpen
{
    /// <summary>
    /// -112 : fromtimeパラメータが不正
    /// 
    /// パラメータの渡し方かパラメータの内容に問題があると思われます。サンプルプログラム等を参照し、正しくパラメータがJV-Linkに渡っているか確認してください。
    /// </summary>
    public class FromTimeParameterInvalidException : JVOpenExceptionsClass
    {
        /// <summary>
        /// A public const is copied into callers at compile time, so changing it means rebuilding
        /// them.
        /// </summary>
        public const int returnCode = -112;
		public const string MESSAGE = "-112 : fromtimeパラメータが不正" + "\r\n\r\nパラメータの渡し方かパラメータの内容に問題があると思われます。サンプルプログラム等を参照し、正しくパラメータがJV-Linkに渡っているか確認してください。";

        public FromTimeParameterInvalidException() : base(MESSAGE)
        {
        }

        public FromTimeParameterInvalidException(String message) : base(message)
        {
        }
    }
}
