/*
 * Exception for JVInit code -103: the sid's first character is a space.
 */
namespace JVExceptions.Exception.JVInit
{
    /// <summary>
    /// JVInit に -103 を返しました
    /// </summary>
    public class SIDInvalidException : JVInitExceptionsClass
    {
        public const int returnCode = -103;

        /// <summary>
        /// The message states the rule: the sid's first character must not be a space.
        /// </summary>
        public const string MESSAGE =
              "-103 : sidが不正（sidの１桁目がスペース）\r\n\r\n"
              + "sidパラメータの内容に問題があると思われます。sidの１桁目は必ずスペース以外である必要があります。";

        public SIDInvalidException()
            : base(MESSAGE)
        { }

        public SIDInvalidException(string message)
            : base(message)
        { }
    }
}
