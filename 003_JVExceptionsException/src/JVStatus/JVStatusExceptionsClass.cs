/*
 * Base for JVStatus exceptions, deriving directly from System.Exception rather than
 * ExceptionClass.
 */
using System;

namespace JVExceptions.Exception.JVStatus
{
    public class JVStatusExceptionsClass : System.Exception
    {
        public JVStatusExceptionsClass() : base()
        {
        }

        public JVStatusExceptionsClass(String message) : base(message)
        {
        }
    }
}
