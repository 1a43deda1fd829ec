/*
 * Exception for JVSetUIProperties code -100, the only code VerifyReturnCode maps for that
 * operation. MESSAGE is built from three literals: the code and title followed by \r\n\r\n, an
 * explanation that the dialog closes only on success or cancel, and a note on registry access
 * rights.
 */
using System;

namespace JVExceptions.Exception.JVSetUIProperties
{
    /// <summary>
    /// -100 : パラメータが不正あるいはレジストリへの保存に失敗
    /// 
    /// JVSetUIPropertiesの内部的なエラーが発生したと思われます。ユーザーがダイアログ内で指定した内容に問題がある場合はダイアログは閉じません。正しく動作した場合かキャンセルボタンをおされた場合だけダイアログが終了します。
    /// また、レジストリへのアクセス権限の問題で設定内容のレジストリへの反映に失敗した場合もこのエラーとなります。レジストリのアクセス権限に問題が無い場合はJRA-VANへご連絡ください。
    /// </summary>
    public class ParameterInvalidException : JVSetUIPropertiesExceptionsClass
    {
        public const int returnCode = -100;
		public const string MESSAGE = "-100 : パラメータが不正あるいはレジストリへの保存に失敗" + "\r\n\r\nJVSetUIPropertiesの内部的なエラーが発生したと思われます。ユーザーがダイアログ内で指定した内容に問題がある場合はダイアログは閉じません。正しく動作した場合かキャンセルボタンをおされた場合だけダイアログが終了します。" + "また、レジストリへのアクセス権限の問題で設定内容のレジストリへの反映に失敗した場合もこのエラーとなります。レジストリのアクセス権限に問題が無い場合はJRA-VANへご連絡ください。";

        public ParameterInvalidException() : base(MESSAGE)
        {
        }

        public ParameterInvalidException(String message) : base(message)
        {
        }
    }
}
