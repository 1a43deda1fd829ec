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

        /// <summary>An SE record (runner of a race, 555 bytes with CR LF).</summary>
        public static string SE(DateTime raceDate, int venue, int raceNumber, int horseNumber, string horseName, string jockeyCode, string jockeyName)
        {
            return Build(553, Key("SE", raceDate, venue, raceNumber).Concat(new object[] {
                29, horseNumber.ToString("00"), 41, Text(horseName, 36), 297, jockeyCode, 307, Text(jockeyName, 8) }).ToArray());
        }

        /// <summary>A KS record (jockey master, 4173 bytes with CR LF).</summary>
        public static string KS(string jockeyCode, string name, string birthDay, string licenceDate)
        {
            return Build(4171, 1, "KS", 4, "20240601", 12, jockeyCode, 18, licenceDate, 34, birthDay, 42, Text(name, 34),
                110, Text("ｷｼﾕ ﾀﾛｳ", 30), 228, "1", 257, Text("調教師", 8), 1016, "2024", 1020, "0000012345", 1060, "000042");
        }

        /// <summary>A UM or HR record: only its key matters to the program.</summary>
        public static string Plain(string recordType, DateTime raceDate, int length)
        {
            return Build(length, Key(recordType, raceDate, 5, 11));
        }

        /// <summary>
        /// An odds record (O1, O2, O4 or O5) released at "MMddHHmm", its slots blank but for the
        /// given entries: each entry is a slot index and its text.
        /// </summary>
        public static string Odds(string recordType, DateTime raceDate, int venue, int raceNumber, string release, int horses, params object[] entries)
        {
            int[] layout = recordType == "O1" ? new[] { 44, 8, 960 } : recordType == "O2" ? new[] { 41, 13, 2040 }
                : recordType == "O4" ? new[] { 41, 13, 4029 } : new[] { 41, 15, 12291 };
            object[] fields = Key(recordType, raceDate, venue, raceNumber).Concat(new object[] {
                28, release, 36, horses.ToString("00"), 38, horses.ToString("00"),
                layout[0], new string(' ', layout[2] - 11 - layout[0] + 1) }).ToArray();
            for (int i = 0; i < entries.Length; i += 2)
            {
                int slot = (int)entries[i];
                string text = (string)entries[i + 1];
                // O1 holds win slots at 44, place slots at 268 and bracket-quinella slots at 604.
                int position = text.Length == 12 ? 268 + 12 * slot : text.Length == 9 ? 604 + 9 * slot : layout[0] + layout[1] * slot;
                fields = fields.Concat(new object[] { position, text }).ToArray();
            }
            return Build(layout[2], fields);
        }
    }
}
