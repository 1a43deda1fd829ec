/*
 * Exception type for JVOpen result -504, server under maintenance; its default text asks the user
 * to wait and retry.
 */
using System;

namespace JVExceptions.Exception.JVOpen
{
    /// <summary>
    /// -504 : サーバーメンテナンス中
    /// 
    /// サーバーがメンテナンス中です。しばらく待ってからやりなおしてください。
    /// </summary>
    public class ServerMaintainingException : JVOpenExceptionsClass
    {
        public const int returnCode = -504;
		public const string MESSAGE = "-504 : サーバーメンテナンス中" + "\r\n\r\nサーバーがメンテナンス中です。しばらく待ってからやりなおしてください。";

        public ServerMaintainingException() : base(MESSAGE)
        {
        }

        /// <summary>
        /// Custom text replaces MESSAGE entirely.
        /// </summary>
        public ServerMaintainingException(String message) : base(message)
        {
        }
    }
}
