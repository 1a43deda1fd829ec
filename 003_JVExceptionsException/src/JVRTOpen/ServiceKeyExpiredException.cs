/*
 * Exception type for JVRTOpen result -302, an expired usage key, derived from
 * JVRTOpenExceptionsClass.
 */
using System;

namespace JVExceptions.Exception.JVRTOpen
{
    /// <summary>
    /// -302 : 利用キーの有効期限切れ
    /// 
    /// サービスの有効期限が切れています。サービス権を購入し直してください。
    /// </summary>
    public class ServiceKeyExpiredException : JVRTOpenExceptionsClass
    {
        /// <summary>
        /// Sits between -301 (authentication failure) and -303 (key not set).
        /// </summary>
        public const int returnCode = -302;
		public const string MESSAGE = "-302 : 利用キーの有効期限切れ" + "\r\n\r\nサービスの有効期限が切れています。サービス権を購入し直してください。";

        public ServiceKeyExpiredException() : base(MESSAGE)
        {
        }

        public ServiceKeyExpiredException(String message) : base(message)
        {
        }
    }
}
