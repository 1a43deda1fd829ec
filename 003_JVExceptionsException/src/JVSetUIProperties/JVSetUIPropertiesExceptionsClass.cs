/*
 * Base for JVSetUIProperties exceptions, deriving directly from System.Exception with a
 * parameterless and a message constructor.
 */
using System;

namespace JVExceptions.Exception.JVSetUIProperties
{
    public class JVSetUIPropertiesExceptionsClass : System.Exception
    {
        public JVSetUIPropertiesExceptionsClass() : base()
        {
        }

        public JVSetUIPropertiesExceptionsClass(String message) : base(message)
        {
        }
    }
}
