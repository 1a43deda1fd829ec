/*
 * Exception type for JVRead/JVGets result -203, reading before JVOpen, derived from
 * JVReadExceptionsClass.
 */
namespace JVExceptions.Exception.JVRead
{
    /// <summary>
    /// JVRead/JVGets に -203 を返しました
    /// </summary>
    public class JVOpenNotExecutedException : JVReadExceptionsClass
    {
        /// <summary>
        /// -201 covers a missing JVInit; this code is for a missing JVOpen.
        /// </summary>
        public const int returnCode = -203;

        public const string MESSAGE = 
            "-203 : JVOpenが行なわれていない\r\n\r\n"
            + "JVRead/JVGetsに先立ってJVOpenが呼ばれていないと思われます。必ずJVOpenを先に呼び出してください。";

        public JVOpenNotExecutedException()
            : base(MESSAGE)
        { }

        public JVOpenNotExecutedException(string message)
            : base(message)
        { }
    }
}
