/*
 * Exception type for JVRTOpen result -211, registry contents found invalid, under
 * JVRTOpenExceptionsClass.
 */
using System;

namespace JVExceptions.Exception.JVRTOpen
{
    /// <summary>
    /// -211 : レジストリ内容が不正
    /// 
    /// レジストリに保存された値が不正に変更されたと思われます。レジストリの内容を確認してください。
    /// </summary>
    public class RegistryInvalidException : JVRTOpenExceptionsClass
    {
        /// <summary>
        /// A const is implicitly static, so it is read as RegistryInvalidException.returnCode with
        /// no instance.
        /// </summary>
        public const int returnCode = -211;
		public const string MESSAGE = "-211 : レジストリ内容が不正" + "\r\n\r\nレジストリに保存された値が不正に変更されたと思われます。レジストリの内容を確認してください。";

        public RegistryInvalidException() : base(MESSAGE)
        {
        }

        public RegistryInvalidException(String message) : base(message)
        {
        }
    }
}
