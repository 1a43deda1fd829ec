/*
 * Base for JVRTOpen exceptions, derived directly from System.Exception rather than from
 * ExceptionClass.
 */
using System;

namespace JVExceptions.Exception.JVRTOpen
{
    public class JVRTOpenExceptionsClass : System.Exception
    {
        public JVRTOpenExceptionsClass() : base()
        {
        }

        public JVRTOpenExceptionsClass(String message) : base(message)
        {
        }
    }
}
