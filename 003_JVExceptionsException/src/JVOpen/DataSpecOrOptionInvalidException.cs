/*
 * Exception type for JVOpen result -116, a dataspec and option pair that does not fit together,
 * placed under JVOpenExceptionsClass.
 */
using System;

namespace JVExceptions.Exception.JVOpen
{
    /// <summary>
    /// -116 : dataspecとoptionの組み合わせが不正
    /// 
    /// パラメータの渡し方かパラメータの内容に問題があると思われます。サンプルプログラム等を参照し、正しくパラメータがJV-Linkに渡っているか確認してください。
    /// </summary>
    public class DataSpecOrOptionInvalidException : JVOpenExceptionsClass
    {
        public const int returnCode = -116;
		/// <summary>
		/// Joins the heading and the guidance with a blank line made of two CRLF pairs, the same
		/// layout the other JV-Link MESSAGE constants use.
		/// </summary>
		public const string MESSAGE = "-116 : dataspecとoptionの組み合わせが不正" + "\r\n\r\nパラメータの渡し方かパラメータの内容に問題があると思われます。サンプルプログラム等を参照し、正しくパラメータがJV-Linkに渡っているか確認してください。";

        public DataSpecOrOptionInvalidException() : base(MESSAGE)
        {
        }

        public DataSpecOrOptionInvalidException(String message) : base(message)
        {
        }
    }
}
