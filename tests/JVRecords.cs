using System;
using System.Collections.Generic;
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
        /// The O1, O2, O4 and O5 records of a race of the given number of horses at Tokyo 11R: horse h
        /// wins at 1.5 + 1.5 h times the scale, the other odds grow with the horses' win odds, and
        /// every ranking follows the odds.
        /// </summary>
        public static string[] RaceOdds(DateTime raceDate, int horses, string release, double scale)
        {
            Func<int, double> win = h => Math.Round((1.5 + 1.5 * h) * scale, 1);
            List<object[]> quinella = new List<object[]>(), exacta = new List<object[]>(), trio = new List<object[]>(), bracket = new List<object[]>();
            object[] o1 = new object[horses * 4];
            for (int h = 1; h <= horses; h++)
            {
                o1[4 * h - 4] = h - 1;
                o1[4 * h - 3] = h.ToString("00") + Tenths(win(h), 4) + h.ToString("00");
                o1[4 * h - 2] = h - 1;
                o1[4 * h - 1] = h.ToString("00") + Tenths(win(h) / 3, 4) + Tenths(win(h) / 2, 4) + h.ToString("00");
                for (int j = h + 1; j <= horses; j++)
                {
                    quinella.Add(new object[] { h.ToString("00") + j.ToString("00"), win(h) * win(j) * 0.7 });
                    exacta.Add(new object[] { h.ToString("00") + j.ToString("00"), win(h) * win(j) * 1.3 });
                    exacta.Add(new object[] { j.ToString("00") + h.ToString("00"), win(h) * win(j) * 1.6 });
                    for (int k = j + 1; k <= horses; k++)
                    {
                        trio.Add(new object[] { h.ToString("00") + j.ToString("00") + k.ToString("00"), win(h) * win(j) * win(k) * 0.5 });
                    }
                }
            }
            for (int a = 1; a <= 8; a++)
            {
                for (int b = a; b <= 8; b++)
                {
                    bracket.Add(new object[] { a.ToString() + b.ToString(), (a + b) * 2.5 * scale });
                }
            }
            return new[] {
                Odds("O1", raceDate, 5, 11, release, horses, o1.Concat(Slots(bracket, 5, 2)).ToArray()),
                Odds("O2", raceDate, 5, 11, release, horses, Slots(quinella, 6, 3)),
                Odds("O4", raceDate, 5, 11, release, horses, Slots(exacta, 6, 3)),
                Odds("O5", raceDate, 5, 11, release, horses, Slots(trio, 6, 3)) };
        }

        private static string Tenths(double odds, int width)
        {
            return ((int)Math.Round(odds * 10)).ToString(new string('0', width));
        }

        /// <summary>Slot entries for combinations and their odds, ranked by odds.</summary>
        private static object[] Slots(List<object[]> combinations, int oddsWidth, int rankWidth)
        {
            List<object[]> ranked = combinations.OrderBy(c => (double)c[1]).ToList();
            List<object> slots = new List<object>();
            for (int i = 0; i < combinations.Count; i++)
            {
                slots.Add(i);
                slots.Add((string)combinations[i][0] + Tenths((double)combinations[i][1], oddsWidth)
                    + (ranked.IndexOf(combinations[i]) + 1).ToString(new string('0', rankWidth)));
            }
            return slots.ToArray();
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
                int position = recordType != "O1" || text.Length == 8 ? layout[0] + layout[1] * slot : text.Length == 12 ? 268 + 12 * slot : 604 + 9 * slot;
                fields = fields.Concat(new object[] { position, text }).ToArray();
            }
            return Build(layout[2], fields);
        }
    }
}
