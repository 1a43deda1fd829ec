// Stand-in for the CodeMeter .NET API (a licence dongle's runtime). No container is ever present:
// CmAccess returns no handle. Only the members Authentication/CodeMeter/CodeMeterOperation.cs names.
namespace CodeMeter
{
    public enum CmAccessOption
    {
        cmReservedHandle
    }

    public enum CmGetInfoOption
    {
        cmGetInfoContainer
    }

    public class HCMSysEntry
    {
    }

    public class CmAccess
    {
        [System.Flags]
        public enum Option
        {
            cmLocalOnly = 1
        }

        public Option Ctrl;
        public uint FirmCode;
        public uint ProductCode;
    }

    public class CmBoxInfo
    {
        public ushort BoxMask;
        public uint SerialNumber;
    }

    public class Api
    {
        public HCMSysEntry CmAccess(CmAccessOption option, CmAccess access)
        {
            return null;
        }

        public object CmGetInfo(HCMSysEntry handle, CmGetInfoOption option)
        {
            return null;
        }

        public void CmRelease(HCMSysEntry handle)
        {
        }
    }
}
