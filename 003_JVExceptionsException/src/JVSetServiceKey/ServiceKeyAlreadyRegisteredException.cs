using System;

namespace JVExceptions.Exception.JVSetServiceKey
{
    /// <summary>
    /// -101 : 既にサービスキーが登録されている
    /// 
    /// 既にサービスキーが登録されています。サービスキーの変更を行うには、JV-Linkのアンインストールを行い、再度インストールを行う必要があります。
    /// </summary>
    public class ServiceKeyAlreadyRegisteredException : JVSetServiceKeyExceptionsClass
    {
        /// <summary>
        /// -101: a service key is already registered. The message says it can only be changed by
        /// uninstalling and reinstalling JV-Link.
        /// </summary>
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
