using System;
using System.Linq;
using System.Text;

namespace Tests
{
    /// <summary>
    /// Builds JV-Data records for the tests: every byte '0', then each text at its 1-based byte
    /// position, as the JV-Data record layouts give them.
    /// </summary>
    public static class JVRecords
    {
        public static readonly Encoding ShiftJis = Encoding.GetEncoding("Shift-JIS");

        public static string Build(int length, params object[] fields)
        {
            byte[] bytes = Enumerable.Repeat((byte)'0', length).ToArray();
            for (int i = 0; i < fields.Length; i += 2)
            {
                byte[] text = ShiftJis.GetBytes((string)fields[i + 1]);
                Array.Copy(text, 0, bytes, (int)fields[i] - 1, text.Length);
            }
            return ShiftJis.GetString(bytes);
        }

        /// <summary>Pads a text field with spaces to its width in bytes.</summary>
        public static string Text(string text, int width)
        {
            return text + new string(' ', width - ShiftJis.GetByteCount(text));
        }

        /// <summary>The race key fields every race record starts with (bytes 1-27).</summary>
        public static object[] Key(string recordType, DateTime raceDate, int venue, int raceNumber)
        {
            return new object[] { 1, recordType, 4, raceDate.AddDays(-2).ToString("yyyyMMdd"), 12, raceDate.ToString("yyyyMMdd"),
                20, venue.ToString("00"), 22, "03", 24, "02", 26, raceNumber.ToString("00") };
        }

        /// <summary>An RA record (race details, 1272 bytes with CR LF).</summary>
        public static string RA(DateTime raceDate, int venue, int raceNumber, string title, int distance, string postTime)
        {
            return Build(1270, Key("RA", raceDate, venue, raceNumber).Concat(new object[] {
                33, Text(title, 60), 638, Text("", 60), 698, distance.ToString("0000"), 706, "11", 874, postTime,
                882, "16", 884, "16" }).ToArray());
        }
    }
}
