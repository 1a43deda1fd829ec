/*
 * Exception for JVInit code -102, a sid longer than 64 bytes.
 */
namespace JVExceptions.Exception.JVInit
{
    /// <summary>
    /// JVInit に -102 を返しました
    /// </summary>
    public class SIDLengthInvalidException : JVInitExceptionsClass
    {
        public const int returnCode = -102;

        /// <summary>
        /// The limit is counted in bytes, and the message asks for a correct sid within it.
        /// </summary>
        public const string MESSAGE = 
              "-102 : sidが64byteを超えている\r\n\r\n"
              + "sidパラメータの渡し方に問題があるか、渡した内容に問題があると思われます。64byte以内の正しいsidを設定してください。";

        public SIDLengthInvalidException()
            : base(MESSAGE)
        { }

        public SIDLengthInvalidException(string message)
            : base(message)
        { }
    }
}
