namespace JVExceptions.Exception.JVInit
{
    /// <summary>
    /// Common base for JVInit codes, so callers can catch every JVInit result in one
    /// clause.
    /// </summary>
    public class JVInitExceptionsClass : System.Exception
    {
        public JVInitExceptionsClass()
            : base()
        { }

        public JVInitExceptionsClass(string message)
            : base(message)
        { }
    }
}
