/*
 * Base for JVSetServiceKey exceptions, deriving directly from System.Exception; a catch of it sees
 * only exceptions built on this type.
 */
using System;

namespace JVExceptions.Exception.JVSetServiceKey
{
    public class JVSetServiceKeyExceptionsClass : System.Exception
    {
        public JVSetServiceKeyExceptionsClass() : base()
        {
        }

        public JVSetServiceKeyExceptionsClass(String message) : base(message)
        {
        }
    }
}
