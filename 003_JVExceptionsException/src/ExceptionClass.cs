/*
 * Exception type deriving from System.Exception that only forwards an optional message to its
 * base.
 */
using System;

namespace JVExceptions.Exception
{
    public class ExceptionClass : System.Exception
    {
        public ExceptionClass() : base()
        {
        }

        public ExceptionClass(String message) : base(message)
        {
        }
    }
}
