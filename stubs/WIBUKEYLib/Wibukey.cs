// Stand-in for the WibuKey COM library (WIBUKEYLib), a licence dongle's driver. No dongle is ever
// present here: CheckBox always leaves a non-zero LastErrorCode. Only the members 005 calls.
namespace WIBUKEYLib
{
    public interface Wibukey
    {
        int FirmCode { get; set; }
        int UserCode { get; set; }
        bool ExpirationDateCheckMode { get; set; }
        bool LimitCounterDecrementMode { get; set; }
        int LastErrorCode { get; }
        string LastErrorText { get; }
        object UsedWibuBox { get; }
        void CheckBox();
        void UnAccess();
        void PurgeAll();
    }

    public class WibukeyClass : Wibukey
    {
        public int FirmCode { get; set; }
        public int UserCode { get; set; }
        public bool ExpirationDateCheckMode { get; set; }
        public bool LimitCounterDecrementMode { get; set; }
        public int LastErrorCode { get; private set; }
        public string LastErrorText { get; private set; }
        public object UsedWibuBox { get; private set; }

        public void CheckBox()
        {
            UsedWibuBox = null;
            LastErrorCode = 1;
            // The real driver reports whether an attached box matches the codes; this one sets
            // code 1 and builds this text whatever is attached.
            LastErrorText = "WIBU-BOX not found (FirmCode " + FirmCode + ", UserCode " + UserCode + ")";
        }

        public void UnAccess()
        {
        }

        public void PurgeAll()
        {
            UsedWibuBox = null;
        }
    }

    public class WibuBoxClass
    {
        public string SerialText { get; private set; }

        public void Purge()
        {
        }
    }
}
