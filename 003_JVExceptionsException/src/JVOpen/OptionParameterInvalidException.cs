/*
 * Exception type for JVOpen result -115, an invalid option parameter; the parameterless
 * constructor uses MESSAGE.
 */
using System;

namespace JVExceptions.Exception.JVOpen
{
    /// <summary>
    /// -115 : optionパラメータが不正
    /// 
    /// パラメータの渡し方かパラメータの内容に問題があると思われます。サンプルプログラム等を参照し、正しくパラメータがJV-Linkに渡っているか確認してください。
    /// </summary>
    public class OptionParameterInvalidException : JVOpenExceptionsClass
    {
        /// <summary>
        /// -116 covers a bad pairing of dataspec and option instead; this code is for the option
        /// parameter itself.
        /// </summary>
        public const int returnCode = -115;
		public const string MESSAGE = "-115 : optionパラメータが不正" + "\r\n\r\nパラメータの渡し方かパラメータの内容に問題があると思われます。サンプルプログラム等を参照し、正しくパラメータがJV-Linkに渡っているか確認してください。";

        public OptionParameterInvalidException() : base(MESSAGE)
        {
        }

        public OptionParameterInvalidException(String message) : base(message)
        {
        }
    }
}
