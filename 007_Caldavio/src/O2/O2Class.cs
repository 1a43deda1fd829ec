/*
 * Parses a fixed-width quinella odds record into race keys, a registered horse count and a list of
 * odds entries sorted in ascending comparer order, and maps each race to a text file under the O2
 * folder. A record reaches SetValuesFromRecord in one of two ways: directly through the string
 * constructor, or through Load, which runs the base load and then re-parses Record. The key
 * constructor only sets the race keys that Load() and Save() use to build the path.
 */
using System;
using System.Collections;

using JVLinkOperation.Extract;
using Ldl.Path;

using JVLinkOperation;
using Caldavio.Code;
using Caldavio.Code.Odds;

namespace Caldavio.O2
{
    /// <summary>
    /// Holds one quinella odds record for a single race. The layout matches O4 up to byte 40, and
    /// the odds slots are 13 bytes each.
    /// </summary>
    public class O2Class : BreakingOdds.BreakingOddsClass
    {
        /// <summary> 馬連オッズの数（41バイト目から13バイトずつ） </summary>
        public const int QUINELLA_ODDS_COUNT = 153;

        /// <summary>
        /// Taken from the two bytes at offset 36 of the record; stays 0 for an object built with
        /// the key constructor until a record is parsed.
        /// </summary>
        private int registeredHorseCount;
        public int RegisteredHorseCount
        {
            get { return registeredHorseCount; }
            set { registeredHorseCount = value; }
        }

        /// <summary> 馬連オッズのコレクション（オッズの低い順） </summary>
        private ArrayList quinellaOddsArray = new ArrayList();
        public ArrayList QuinellaOddsArray
        {
            get { return quinellaOddsArray; }
            set { quinellaOddsArray = value; }
        }

        /* Constructors ************************************************************ */
        public O2Class(DateTime raceDate, RaceLocationContainer raceLocation, int raceNumber)
        {
            RaceDate = raceDate;
            RaceLocationCode = raceLocation;
            RaceNumber = raceNumber;
        }

        public O2Class(string record)
        {
            SetValuesFromRecord(record);
        }

        /* Public methods **************************************************************** */
        /// <summary> 馬連オッズテーブルのソート </summary>
        public void SortOddsData()
        {
            // Sorts in place, so entries added by hand through QuinellaOddsArray stay unsorted
            // until this runs again.
            QuinellaOddsComparer c = new QuinellaOddsComparer();
            c.Order = QuinellaOddsComparer.EnumerationSortOrder.Ascending;
            quinellaOddsArray.Sort(c);
        }

        /// <summary> ファイル名を取得する </summary>
        public static string GetFileName(DateTime raceDate,
                                         RaceLocationContainer raceLocation, int raceNumber)
        {
            // Race 5 gives a name of the form O2_yyyy-MM-dd_<location name>_05R.txt; the enum name
            // supplies the O2 prefix and "00" pads the race number to two digits.
            string fileName = string.Format("{0}_{1}_{2}_{3}R.txt",
                                             RecordTypeIdClass.EnumerationRecordTypeId.O2.ToString(),
                                             raceDate.ToString("yyyy-MM-dd"),
                                             raceLocation.RaceLocationName,
                                             raceNumber.ToString("00"));

            return fileName;
        }

        /// <summary> ファイルパスを取得する </summary>
        public static string GetFilePath(DateTime raceDate,
                                         RaceLocationContainer raceLocation, int raceNumber)
        {
            return System.IO.Path.Combine(PathsClass.Folders.O2, GetFileName(raceDate, raceLocation, raceNumber));
        }

        /// <summary> ファイルを読み込む </summary>
        public void Load(DateTime releaseDateToLoad)
        {
            // The path comes from the race keys, so they must be set first, for example by the key
            // constructor.
            Load(GetFilePath(RaceDate, RaceLocationCode, RaceNumber), releaseDateToLoad);
        }

        /// <summary> ファイルを読み込む </summary>
        public override void Load(string filePath, DateTime releaseDateToLoad)
        {
            // The base load runs first; parsing afterwards reads whatever Record holds once it
            // returns.
            base.Load(filePath, releaseDateToLoad);
            SetValuesFromRecord(Record);
        }

        public void Save()
        {
            // Writes to the same path that Load() reads, derived from the current race keys.
            Save(GetFilePath(RaceDate, RaceLocationCode, RaceNumber));
        }

        /// <summary> 指定したレコードから値を設定する </summary>
        private void SetValuesFromRecord(string record)
        {
            // Kept as given so the raw text stays available next to the parsed fields.
            this.Record = record;

            // The offsets below count bytes of the Shift-JIS encoding rather than string
            // characters, which differ whenever the record holds multibyte text.
            ExtractOperation extractTool = new ExtractOperation(System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(record));

            // Year, month and day sit in adjacent fields at 12, 16 and 18; Convert.ToInt32 throws
            // FormatException on a non-numeric field, and the DateTime constructor throws on an
            // impossible month or day.
            RaceDate = new DateTime(
                Convert.ToInt32(extractTool.Extract(12, 4)),
                Convert.ToInt32(extractTool.Extract(16, 2)),
                Convert.ToInt32(extractTool.Extract(18, 2)));
            RaceLocationCode = new RaceLocationContainer(Convert.ToInt32(extractTool.Extract(20, 2)));
            RaceNumber = Convert.ToInt32(extractTool.Extract(26, 2));
            registeredHorseCount = Convert.ToInt32(extractTool.Extract(36, 2));

            // A fresh list replaces the earlier one, so re-parsing never appends to old entries.
            quinellaOddsArray = new ArrayList();
            for (int i = 0; i < QUINELLA_ODDS_COUNT; i++)
            {
                // 組番が空白の枠は使わない。
                string odds = extractTool.Extract(41 + 13 * i, 13);
                // Slot i starts at 41 + 13 * i, so the last of the 153 slots (i = 152) starts at
                // 2017; only its first four characters decide whether the slot is kept.
                if (odds.Substring(0, 4) != new string(' ', 4))
                {
                    quinellaOddsArray.Add(new QuinellaOddsClass(odds));
                }
            }

            // Sorting here leaves the list in ascending order on every parse path.
            SortOddsData();
        }
    }
}
