/*
 * Exception type for JVRead/JVGets result -201, reading before JVInit or JVOpen; the parameterless
 * constructor uses MESSAGE.
 */
namespace JVExceptions.Exception.JVRead
{
    /// <summary>
    /// JVRead/JVGets に -201 を返しました
    /// </summary>
    public class JVInitNotExecutedException : JVReadExceptionsClass
    {
        /// <summary>
        /// JVOpen defines -201 too, but under JVOpenExceptionsClass.
        /// </summary>
        public const int returnCode = -201;

        public const string MESSAGE = 
            "-201 : JVInitが行なわれていない\r\n\r\n"
            + "JVRead/JVGetsに先立ってJVInit/JVOpenが呼ばれていないと思われます。必ずJVInit/JVOpenを先に呼び出してください。";

        public JVInitNotExecutedException()
            : base(MESSAGE)
        { }

        public JVInitNotExecutedException(string message)
            : base(message)
        { }
    }
}
