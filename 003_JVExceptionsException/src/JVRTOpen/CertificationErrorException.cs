/*
 * Exception type for JVRTOpen result -301, authentication failure, derived from
 * JVRTOpenExceptionsClass.
 */
using System;

namespace JVExceptions.Exception.JVRTOpen
{
    /// <summary>
    /// -301 : 認証エラー
    /// 
    /// 利用キーが正しくないか、複数のマシンで同じ利用キーが使われていると思われます。JV-Linkを再インストールし、利用キーの再発行を受けてください。
    /// </summary>
    public class CertificationErrorException : JVRTOpenExceptionsClass
    {
        /// <summary>
        /// Matches JVOpen's -301 in value and text; only the base class sets the two apart, and it
        /// decides which group catch takes it.
        /// </summary>
        public const int returnCode = -301;
		public const string MESSAGE = "-301 : 認証エラー" + "\r\n\r\n利用キーが正しくないか、複数のマシンで同じ利用キーが使われていると思われます。JV-Linkを再インストールし、利用キーの再発行を受けてください。";

        public CertificationErrorException() : base(MESSAGE)
        {
        }

        public CertificationErrorException(String message) : base(message)
        {
        }
    }
}
