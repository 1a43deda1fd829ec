/*
 * Exception for JVFileDelete's code 0; it has the same shape as the JVClose NormalException but a
 * different base, so catches can tell the two apart.
 */
namespace JVExceptions.Exception.JVFileDelete
{
    /// <summary>
    /// JVFileDelete に 0 を返しました
    /// </summary>
    public class NormalException : JVFileDeleteExceptionsClass
    {
        public const int returnCode = 0;
        public const string MESSAGE = "0 : 正常";

        public NormalException()
            : base(MESSAGE)
        { }

        public NormalException(string message)
            : base(message)
        { }
    }
}
