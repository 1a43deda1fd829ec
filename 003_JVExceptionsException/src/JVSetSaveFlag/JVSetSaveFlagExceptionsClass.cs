/*
 * Base for JVSetSaveFlag exceptions; it derives straight from System.Exception, so only
 * System.Exception catches it together with other operations' exceptions.
 */
using System;

namespace JVExceptions.Exception.JVSetSaveFlag
{
    public class JVSetSaveFlagExceptionsClass : System.Exception
    {
        public JVSetSaveFlagExceptionsClass() : base()
        {
        }

        public JVSetSaveFlagExceptionsClass(String message) : base(message)
        {
        }
    }
}
