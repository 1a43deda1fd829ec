/*
 * Base for JVSetSavePath exceptions, derived directly from System.Exception and adding only a
 * parameterless and a message constructor.
 */
using System;

namespace JVExceptions.Exception.JVSetSavePath
{
    public class JVSetSavePathExceptionsClass : System.Exception
    {
        public JVSetSavePathExceptionsClass() : base()
        {
        }

        public JVSetSavePathExceptionsClass(String message) : base(message)
        {
        }
    }
}
