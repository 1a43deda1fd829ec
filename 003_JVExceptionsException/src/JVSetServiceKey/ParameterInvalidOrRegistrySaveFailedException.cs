/*
 * Exception for JVSetServiceKey code -100, a bad parameter or a failed registry write. Its MESSAGE
 * is identical to the JVSetSaveFlag and JVSetSavePath versions, so only the type, not the text,
 * shows which operation failed.
 */
using System;

namespace JVExceptions.Exception.JVSetServiceKey
{
    /// <summary>
    /// -100 : パラメータが不正あるいはレジストリへの保存に失敗
    /// 
    /// 内部的なエラーが発生したと思われます。また、レジストリへのアクセス権限の問題で設定内容のレジストリへの反映に失敗した場合もこのエラーとなります。レジストリのアクセス権限に問題が無い場合はJRAVANへご連絡ください。
    /// </summary>
    public class ParameterInvalidOrRegistrySaveFailedException : JVSetServiceKeyExceptionsClass
    {
        public const int returnCode = -100;
		public const string MESSAGE = "-100 : パラメータが不正あるいはレジストリへの保存に失敗" + "\r\n\r\n内部的なエラーが発生したと思われます。また、レジストリへのアクセス権限の問題で設定内容のレジストリへの反映に失敗した場合もこのエラーとなります。レジストリのアクセス権限に問題が無い場合はJRAVANへご連絡ください。";

        public ParameterInvalidOrRegistrySaveFailedException() : base(MESSAGE)
        {
        }

        public ParameterInvalidOrRegistrySaveFailedException(String message) : base(message)
        {
        }
    }
}
