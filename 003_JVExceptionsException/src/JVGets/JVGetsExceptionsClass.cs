/*
 * Common base for the JVRead/JVGets return-code exceptions, usable as a single catch type.
 */
namespace JVExceptions.Exception.JVGets
{
    public class JVGetsExceptionsClass : System.Exception
    {
        public JVGetsExceptionsClass()
            : base()
        { }

        public JVGetsExceptionsClass(string message)
            : base(message)
        { }
    }
}
