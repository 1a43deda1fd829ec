/*
 * Parses one fixed-width O1 odds record, read as Shift-JIS bytes, into race identity, registered
 * horse count, a win odds list and a bracket-quinella odds list. Each race maps to one text file
 * used by Load and Save. One constructor sets only the identity for later Load or Save; the other
 * parses a record directly. Load lets the base class read the record and then reparses it into
 * these fields. Parsing ends with SortOddsData, so win odds come in popularity order with
 * non-normal entries last and bracket odds lowest first.
 */
using System;
using System.Collections;

using JVLinkOperation.Extract;
using Ldl.Path;

using JVLinkOperation;
using Caldavio.Code;
using Caldavio.Code.Odds;

namespace Caldavio.O1
{
    /// <summary>
    /// Holds the win and bracket-quinella odds of one O1 record for a single race. The layout
    /// matches O4 up to byte 39; the win odds slots start at byte 44.
    /// </summary>
    public class O1Class : BreakingOdds.BreakingOddsClass
    {
        /// <summary> 単勝オッズの数（8バイト） </summary>
        public const int WIN_ODDS_COUNT = 28;
        /// <summary> 枠連オッズの数（9バイト） </summary>
        public const int BRACKETQUINELLA_ODDS_COUNT = 36;

        private int registeredHorseCount;
        public int RegisteredHorseCount
        {
            get { return registeredHorseCount; }
            set { registeredHorseCount = value; }
        }

        /// <summary> 単勝オッズのコレクション（人気順） </summary>
        private ArrayList winOddsArray = new ArrayList();
        public ArrayList WinOddsArray
        {
            get { return winOddsArray; }
            set { winOddsArray = value; }
        }

        /// <summary> 枠連オッズのコレクション（オッズの低い順） </summary>
        private ArrayList bracketQuinellaOddsArray = new ArrayList();
        public ArrayList BracketQuinellaOddsArray
        {
            get { return bracketQuinellaOddsArray; }
            set { bracketQuinellaOddsArray = value; }
        }

        /* Constructors ************************************************************ */
        public O1Class(DateTime raceDate, RaceLocationContainer raceLocation, int raceNumber)
        {
            RaceDate = raceDate;
            RaceLocationCode = raceLocation;
            RaceNumber = raceNumber;
        }

        public O1Class(string record)
        {
            SetValuesFromRecord(record);
        }

        /* Public methods **************************************************************** */
        /// <summary> 単勝は人気順（出走馬をオッズの低い順、取消などの馬はその後）、枠連はオッズの低い順にソートする </summary>
        public void SortOddsData()
        {
            WinOddsComparer w = new WinOddsComparer(WinOddsComparer.EnumerationSortTarget.Odds);
            w.Order = WinOddsComparer.EnumerationSortOrder.Ascending;
            // Entries whose status is not Normal are set aside before sorting, so the comparer
            // orders only real odds values. They are added back afterwards in the order they were
            // found.
            ArrayList others = new ArrayList();
            foreach (WinOddsClass winOdds in winOddsArray)
            {
                if (winOdds.Odds.StatusEnumeration != OddsClass.EnumerationStatus.Normal)
                {
                    others.Add(winOdds);
                }
            }
            // Removal happens in a second loop because removing from winOddsArray while
            // enumerating it would throw InvalidOperationException.
            foreach (WinOddsClass winOdds in others)
            {
                winOddsArray.Remove(winOdds);
            }
            winOddsArray.Sort(w);
            // For example, odds 3.2, a scratched horse and 1.8 end up as 1.8, 3.2, then the
            // scratched entry.
            winOddsArray.AddRange(others);

            BracketQuinellaOddsComparer b = new BracketQuinellaOddsComparer();
            b.Order = BracketQuinellaOddsComparer.EnumerationSortOrder.Ascending;
            bracketQuinellaOddsArray.Sort(b);
        }

        /// <summary> ファイル名を取得する </summary>
        public static string GetFileName(DateTime raceDate,
                                         RaceLocationContainer raceLocation, int raceNumber)
        {
            // For race 5 the number is formatted as "05", giving a name like O1_yyyy-MM-dd_<venue
            // name>_05R.txt.
            string fileName = string.Format("{0}_{1}_{2}_{3}R.txt",
                                             RecordTypeIdClass.EnumerationRecordTypeId.O1.ToString(),
                                             raceDate.ToString("yyyy-MM-dd"),
                                             raceLocation.RaceLocationName,
                                             raceNumber.ToString("00"));

            return fileName;
        }

        /// <summary> ファイルパスを取得する </summary>
        public static string GetFilePath(DateTime raceDate,
                                         RaceLocationContainer raceLocation, int raceNumber)
        {
            return System.IO.Path.Combine(PathsClass.Folders.O1, GetFileName(raceDate, raceLocation, raceNumber));
        }

        /// <summary> ファイルを読み込む </summary>
        public void Load(DateTime releaseDateToLoad)
        {
            // The path comes from the identity already set, so the date, venue and race
            // constructor must have been used before this overload is called.
            Load(GetFilePath(RaceDate, RaceLocationCode, RaceNumber), releaseDateToLoad);
        }

        /// <summary> ファイルを読み込む </summary>
        public override void Load(string filePath, DateTime releaseDateToLoad)
        {
            base.Load(filePath, releaseDateToLoad);
            // The base Load fills Record for the given release date; reparsing replaces the date,
            // venue and race with the values inside the record.
            SetValuesFromRecord(Record);
        }

        public void Save()
        {
            Save(GetFilePath(RaceDate, RaceLocationCode, RaceNumber));
        }

        /// <summary> 指定したレコードから値を設定する </summary>
        private void SetValuesFromRecord(string record)
        {
            this.Record = record;

            // The offsets count Shift-JIS bytes, not characters; a full-width character takes two
            // bytes, so extraction works on the encoded byte array.
            ExtractOperation extractTool = new ExtractOperation(System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(record));

            // Year, month and day take 4, 2 and 2 digits from offsets 12, 16 and 18; blank or
            // non-numeric digits make Convert.ToInt32 throw FormatException.
            RaceDate = new DateTime(
                Convert.ToInt32(extractTool.Extract(12, 4)),
                Convert.ToInt32(extractTool.Extract(16, 2)),
                Convert.ToInt32(extractTool.Extract(18, 2)));
            RaceLocationCode = new RaceLocationContainer(Convert.ToInt32(extractTool.Extract(20, 2)));
            RaceNumber = Convert.ToInt32(extractTool.Extract(26, 2));
            // Stored for callers only; the loop below still scans all 28 win slots whatever this
            // count is.
            registeredHorseCount = Convert.ToInt32(extractTool.Extract(36, 2));

            winOddsArray = new ArrayList();
            for (int i = 0; i < WIN_ODDS_COUNT; i++)
            {
                // 単勝は44バイト目から8バイトずつ。馬番が空白の枠は使わない。
                string winOdds = extractTool.Extract(44 + 8 * i, 8);
                // Slots whose first two bytes are spaces are skipped, so a race with 16 runners
                // yields at most 16 entries.
                if (winOdds.Substring(0, 2) != "  ")
                {
                    winOddsArray.Add(new WinOddsClass(winOdds));
                }
            }

            bracketQuinellaOddsArray = new ArrayList();
            for (int i = 0; i < BRACKETQUINELLA_ODDS_COUNT; i++)
            {
                // 枠連は604バイト目から9バイトずつ。組番が空白の枠は使わない。
                string odds = extractTool.Extract(604 + 9 * i, 9);
                if (odds.Substring(0, 2) != "  ")
                {
                    bracketQuinellaOddsArray.Add(new BracketQuinellaOddsClass(odds));
                }
            }

            // Sorting here means both the record constructor and Load return lists already in
            // display order.
            SortOddsData();
        }
    }
}
