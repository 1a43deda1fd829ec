/*
 * Common base for the JVClose return-code exceptions, so a single catch on this type covers them.
 */
namespace JVExceptions.Exception.JVClose
{
    public class JVCloseExceptionsClass : System.Exception
    {
        public JVCloseExceptionsClass()
            : base()
        { }

        public JVCloseExceptionsClass(string message)
            : base(message)
        { }
    }
}
