/*
 * Common base for the JVFileDelete return-code exceptions, so one catch on this type covers all of
 * them.
 */
namespace JVExceptions.Exception.JVFileDelete
{
    public class JVFileDeleteExceptionsClass : System.Exception
    {
        public JVFileDeleteExceptionsClass()
            : base()
        { }

        public JVFileDeleteExceptionsClass(string message)
            : base(message)
        { }
    }
}
