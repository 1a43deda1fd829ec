/*
 * Exception for JVSetSaveFlag code -101, meaning a service key is already registered.
 * VerifyReturnCode throws it only for the JVSetSaveFlag operation; a -101 from JVSetServiceKey or
 * JVSetSavePath throws the same-named class of that namespace instead.
 */
using System;

namespace JVExceptions.Exception.JVSetSaveFlag
{
    /// <summary>
    /// -101 : 既にサービスキーが登録されている
    /// 
    /// 既にサービスキーが登録されています。サービスキーの変更を行うには、JV-Linkのアンインストールを行い、再度インストールを行う必要があります。
    /// </summary>
    public class ServiceKeyAlreadyRegisteredException : JVSetSaveFlagExceptionsClass
    {
        public const int returnCode = -101;
		public const string MESSAGE = "-101 : 既にサービスキーが登録されている" + "\r\n\r\n既にサービスキーが登録されています。サービスキーの変更を行うには、JV-Linkのアンインストールを行い、再度インストールを行う必要があります。";

        public ServiceKeyAlreadyRegisteredException() : base(MESSAGE)
        {
        }

        public ServiceKeyAlreadyRegisteredException(String message) : base(message)
        {
        }
    }
}
