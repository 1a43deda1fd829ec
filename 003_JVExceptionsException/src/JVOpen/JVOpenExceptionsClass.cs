using System;

namespace JVExceptions.Exception.JVOpen
{
    /// <summary>
    /// Base for JVOpen errors, so a caller can catch them as one type.
    /// </summary>
    public class JVOpenExceptionsClass : System.Exception
    {
        public JVOpenExceptionsClass() : base()
        {
        }

        public JVOpenExceptionsClass(String message) : base(message)
        {
        }
    }
}
