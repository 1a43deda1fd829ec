/*
 * Calls WibuKey.CheckWibuKey and prints OK, or the error code and message from
 * ValidWibuKeyNotFountException. It then prints GetSerialNumber(false), showing "(null)" for a
 * null result.
 */
using System;
using WibuKeyDll;

namespace WibuKeyCheck
{
    /// <summary>
    /// Checks for the WibuKey dongle with 005 and prints what comes back.
    /// </summary>
    internal class Program
    {
        private static void Main()
        {
            try
            {
                WibuKey.CheckWibuKey();
                Console.WriteLine("CheckWibuKey: OK");
            }
            catch (WibuKey.Exceptions.ValidWibuKeyNotFountException e)
            {
                Console.WriteLine("CheckWibuKey: " + e.WkErrorCode + " " + e.WkErrorMessage);
            }
            // Runs whether or not the check above threw the caught exception.
            string serialNumber = WibuKey.GetSerialNumber(false);
            Console.WriteLine("GetSerialNumber: " + (serialNumber ?? "(null)"));
        }
    }
}
