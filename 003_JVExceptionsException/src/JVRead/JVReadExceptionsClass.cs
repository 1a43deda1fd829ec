namespace JVExceptions.Exception.JVRead
{
    /// <summary>
    /// Common base for JVRead codes, so callers can catch every JVRead result in one
    /// clause.
    /// </summary>
    public class JVReadExceptionsClass : System.Exception
    {
        public JVReadExceptionsClass()
            : base()
        { }

        public JVReadExceptionsClass(string message)
            : base(message)
        { }
    }
}
