/*
 * Exception for JVFileDelete's return code -201, the case where JVInit was not called beforehand.
 */
namespace JVExceptions.Exception.JVFileDelete
{
    /// <summary>
    /// JVFileDelete に -201 を返しました
    /// </summary>
    public class JVInitNotExecutedException : JVFileDeleteExceptionsClass
    {
        public const int returnCode = -201;

        /// <summary>
        /// The guidance names only JVInit as the required earlier call.
        /// </summary>
        public const string MESSAGE = 
            "-201 : JVInitが行なわれていない\r\n\r\n"
            + "JVFileDeleteに先立ってJVInitが呼ばれていないと思われます。必ずJVInitを先に呼び出してください。";

        /// <summary>
        /// Defaults to MESSAGE; with the string overload the code prefix appears only if the caller
        /// includes it.
        /// </summary>
        public JVInitNotExecutedException()
            : base(MESSAGE)
        { }

        public JVInitNotExecutedException(string message)
            : base(message)
        { }
    }
}
