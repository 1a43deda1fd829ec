using System.Collections.Generic;
using WibuKeyDll;
using Xunit;

namespace Tests
{
    public class StubsTests
    {
        public StubsTests()
        {
            Sandbox.Use();
        }

        private static List<int> ReadAll(JVDTLabLib.JVLinkClass jvLink, List<string> records, string skipAfter)
        {
            List<int> codes = new List<int>();
            int code;
            do
            {
                string buff;
                int size;
                string filename;
                code = jvLink.JVRead(out buff, out size, out filename);
                codes.Add(code > 0 ? 1 : code);
                if (code > 0)
                {
                    Assert.EndsWith("\r\n", buff);
                    records.Add(buff.TrimEnd());
                    if (buff.StartsWith(skipAfter))
                    {
                        jvLink.JVSkip();
                    }
                }
            } while (code != 0);
            return codes;
        }

        [Fact]
        public void JVLinkServesStoredFilesInOrderAndSkipsOnRequest()
        {
            Sandbox.ServeJVData(
                new[] { "RACE_20240601120000.txt", "RA2", "SE2" },
                new[] { "RACE_20240530090000.txt", "RA1", "XX1", "SE1" },
                new[] { "RACE_20240520090000.txt", "RA0" },
                new[] { "RCVN_20240601120000.txt", "UM1" });
            JVDTLabLib.JVLinkClass jvLink = new JVDTLabLib.JVLinkClass();
            Assert.Equal(0, jvLink.JVInit("UNKNOWN"));
            int readCount = 0, downloadCount = 0;
            string lastTimestamp;
            Assert.Equal(0, jvLink.JVOpen("RACE", "20240525000000", 2, ref readCount, ref downloadCount, out lastTimestamp));
            Assert.Equal(2, readCount);
            Assert.Equal("20240601120000", lastTimestamp);
            Assert.Equal(0, jvLink.JVStatus());

            List<string> records = new List<string>();
            Assert.Equal(new[] { 1, 1, -1, 1, 1, -1, 0 }, ReadAll(jvLink, records, "XX"));
            Assert.Equal(new[] { "RA1", "XX1", "RA2", "SE2" }, records);
            jvLink.JVClose();

            Assert.Equal(-1, jvLink.JVOpen("RACE", "20240601120000", 2, ref readCount, ref downloadCount, out lastTimestamp));
        }

        [Fact]
        public void JVLinkServesRealTimeFileByKeyAndDeletesFiles()
        {
            Sandbox.ServeJVData(new[] { "0B30_2024060205030211.txt", "O1a", "O2a" }, new[] { "0B12_20240602.txt", "" });
            JVDTLabLib.JVLinkClass jvLink = new JVDTLabLib.JVLinkClass();
            Assert.Equal(-201, jvLink.JVRTOpen("0B30", "2024060205030211"));
            jvLink.JVInit("UNKNOWN");
            Assert.Equal(-1, jvLink.JVRTOpen("0B30", "2024060205030212"));
            Assert.Equal(0, jvLink.JVRTOpen("0B30", "2024060205030211"));
            List<string> records = new List<string>();
            Assert.Equal(new[] { 1, 1, -1, 0 }, ReadAll(jvLink, records, "-"));
            Assert.Equal(new[] { "O1a", "O2a" }, records);
            jvLink.JVClose();

            Assert.Equal(0, jvLink.JVRTOpen("0B12", "20240602"));
            string buff, filename;
            int size;
            Assert.Equal(-402, jvLink.JVRead(out buff, out size, out filename));
            Assert.Equal(0, jvLink.JVFiledelete(filename));
            Assert.Equal(-503, jvLink.JVFiledelete(filename));
        }

        [Fact]
        public void WibuKeyIsNeverFound()
        {
            WibuKey.Exceptions.ValidWibuKeyNotFountException e =
                Assert.Throws<WibuKey.Exceptions.ValidWibuKeyNotFountException>(() => WibuKey.CheckWibuKey());
            Assert.NotEqual(0, e.WkErrorCode);
            Assert.Null(WibuKey.GetSerialNumber(false));
        }
    }
}
