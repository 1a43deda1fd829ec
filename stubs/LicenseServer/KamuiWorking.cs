// Stand-in for the licence server's web-service proxy. The server cannot be reached from here, so
// this stand-in always refuses: every call throws the SoapException that the start code reads as
// a disabled ID. Only the members the program calls.
using System;
using System.Web.Services.Protocols;

namespace Ldl.com.kamui_srv.www
{
    public class KamuiWorking
    {
        public ServiceStatusClass GetServiceStatus(string licenseKey, string windowsCode, string hddSerialNumber)
        {
            throw Refusal();
        }

        public LicenseClass GetLicenses(string licenseKey)
        {
            throw Refusal();
        }

        private static SoapException Refusal()
        {
            return new SoapException("(X-ERROR:StatusDisabledException)", SoapException.ServerFaultCode);
        }
    }

    public class ServiceStatusClass
    {
        public string Id { get; set; }
        public DateTime ServiceEndDate { get; set; }
        public bool ServiceAvailable { get; set; }
        public bool UCEnabled { get; set; }
    }

    public class LicenseClass
    {
        public bool IsBracketQuinella { get; set; }
        public bool IsQuinella { get; set; }
        public bool IsPlace { get; set; }
        public bool IsTrio { get; set; }
    }
}
