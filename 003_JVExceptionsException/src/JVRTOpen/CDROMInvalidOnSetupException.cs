/*
 * Exception type for JVRTOpen result -501, an invalid start kit during setup; it has the same code
 * and text as the JVOpen class of this name.
 */
using System;

namespace JVExceptions.Exception.JVRTOpen
{
    /// <summary>
    /// -501 : セットアップ処理においてスタートキット（CD-ROM）が無効
    /// 
    /// 正しいスタートキットがセットされていないと思われます。正しいスタートキットをセットしてください。
    /// </summary>
    public class CDROMInvalidOnSetupException : JVRTOpenExceptionsClass
    {
        /// <summary>
        /// This is a distinct type from the JVOpen one, so a catch must name the namespace it
        /// means.
        /// </summary>
        public const int returnCode = -501;
		public const string MESSAGE = "-501 : セットアップ処理においてスタートキット（CD-ROM）が無効" + "\r\n\r\n正しいスタートキットがセットされていないと思われます。正しいスタートキットをセットしてください。";

        public CDROMInvalidOnSetupException() : base(MESSAGE)
        {
        }

        public CDROMInvalidOnSetupException(String message) : base(message)
        {
        }
    }
}
