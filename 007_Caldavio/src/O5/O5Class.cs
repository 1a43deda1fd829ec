/*
 * Parses a single race's trio odds record from fixed byte positions and locates the file that
 * stores it, keyed by race date, location and race number. The base class reads the file into
 * Record. SetValuesFromRecord converts that text to Shift-JIS bytes and pulls out header fields,
 * up to 816 odds entries and a bet total. Save and the parameterless Load derive the path from the
 * race key properties, which must be set beforehand. Each parse replaces the odds list and sorts
 * it ascending with TrioOddsComparer.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.IO;

using JVLinkOperation.Extract;
using JVExceptions.Exception;
using Ldl.Path;

using JVLinkOperation;
using Caldavio.Code;
using Caldavio.Code.Odds;

namespace Caldavio.O5
{
    public class O5Class : BreakingOdds.BreakingOddsClass
    {
        /// <summary>
        /// Number of fixed 15-byte odds slots. From byte 41 they take 816 × 15 = 12240 bytes,
        /// ending at byte 12280.
        /// </summary>
        public const int TRIO_ODDS_COUNT = 816;

        private RecordTypeIdClass recordTypeId;
        public RecordTypeIdClass RecordTypeId
        {
            get { return recordTypeId; }
            set { recordTypeId = value; }
        }

        /// <summary>
        /// One raw byte from position 3, stored as text with no validation.
        /// </summary>
        private string dataClassification;
        public string DataClassification
        {
            get { return dataClassification; }
            set { dataClassification = value; }
        }

        private DateTime createdDate;
        public DateTime CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }

        private int raceTime;
        public int RaceTime
        {
            get { return raceTime; }
            set { raceTime = value; }
        }

        private int raceDay;
        public int RaceDay
        {
            get { return raceDay; }
            set { raceDay = value; }
        }

        private DateTime releaseDate;
        public DateTime ReleaseDate
        {
            get { return releaseDate; }
            set { releaseDate = value; }
        }

        private int registeredHorseCount;
        public int RegisteredHorseCount
        {
            get { return registeredHorseCount; }
            set { registeredHorseCount = value; }
        }

        private int startedHorseCount;
        public int StartedHorseCount
        {
            get { return startedHorseCount; }
            set { startedHorseCount = value; }
        }

        /// <summary>
        /// One raw byte from position 40, right before the odds slots, kept as a string and not
        /// interpreted here.
        /// </summary>
        private string isTrioReleased;
        public string IsTrioReleased
        {
            get { return isTrioReleased; }
            set { isTrioReleased = value; }
        }

        /// <summary> 三連複オッズのコレクション（ArrayList型） </summary>
        private ArrayList trioOddsArray = new ArrayList();
        /// <summary> 三連複オッズのコレクションを取得する。 </summary>
        public ArrayList TrioOddsArray
        {
            // Contains TrioOddsClass items for non-blank slots only. Parsing assigns a new list,
            // so references obtained earlier keep showing the old record's odds.
            get { return trioOddsArray; }
            set { trioOddsArray = value; }
        }

        /// <summary>
        /// Remains 0 until a record has been parsed.
        /// </summary>
        private Int64 trioBetAmount;
        /// <summary> 三連複馬券発売票数合計 </summary>
        /// <remarks>単位：馬券</remarks>
        public Int64 TrioBetAmount
        {
            get { return trioBetAmount; }
            set { trioBetAmount = value; }
        }

        /* Constructors ************************************************************ */
        public O5Class() { }

        /// <summary>
        /// Only records the race key and reads nothing; the odds list stays empty until Load is
        /// called.
        /// </summary>
        public O5Class(DateTime raceDate, RaceLocationContainer raceLocation, int raceNumber)
        {
            RaceDate = raceDate;
            RaceLocationCode = raceLocation;
            RaceNumber = raceNumber;
        }

        /// <summary>
        /// Parses immediately. A non-numeric digit field lets Convert's FormatException escape from
        /// this constructor.
        /// </summary>
        public O5Class(string record)
        {
            SetValuesFromRecord(record);
        }

        /* Public methods **************************************************************** */
        /// <summary> 三連複オッズテーブルのソート </summary>
        public void SortOddsData()
        {
            // Reorders the existing list in place, so holders of TrioOddsArray see the change. The
            // sort order comes from TrioOddsComparer.
            TrioOddsComparer c = new TrioOddsComparer();

            c.Order = TrioOddsComparer.EnumerationSortOrder.Ascending;
            trioOddsArray.Sort(c);
        }

        /// <summary> ファイル名を取得する </summary>
        /// <param name="raceDate">対象レースの開催日</param>
        /// <param name="raceLocation">対象レースの開催場</param>
        /// <param name="raceNumber">対象レースの番号</param>
        /// <returns>ファイル名</returns>
        public static string GetFileName(DateTime raceDate,
                                         RaceLocationContainer raceLocation, int raceNumber)
        {
            // Gives names such as O5_yyyy-MM-dd_<location name>_NNR.txt, with the race number
            // padded to two digits, so race 3 becomes 03R.
            string fileName = string.Format("{0}_{1}_{2}_{3}R.txt",
                                             RecordTypeIdClass.EnumerationRecordTypeId.O5.ToString(),
                                             raceDate.ToString("yyyy-MM-dd"),
                                             raceLocation.RaceLocationName,
                                             raceNumber.ToString("00"));

            return fileName;
        }

        /// <summary> ファイルパスを取得する </summary>
        /// <param name="raceDate">対象レースの開催日</param>
        /// <param name="raceLocation">対象レースの開催場</param>
        /// <param name="raceNumber">対象レースの番号</param>
        /// <returns>ファイルパス</returns>
        public static string GetFilePath(DateTime raceDate,
                                         RaceLocationContainer raceLocation, int raceNumber)
        {
            string fileName = GetFileName(raceDate, raceLocation, raceNumber);

            // The directory is taken from PathsClass.Folders.O5; the file name itself has none.
            return Path.Combine(PathsClass.Folders.O5, fileName);
        }

        /// <summary> ファイルを読み込む </summary>
        public void Load(DateTime releaseDateToLoad)
        {
            // Depends on RaceDate, RaceLocationCode and RaceNumber having been set, since the path
            // is built from their current values.
            string filePath = GetFilePath(RaceDate, RaceLocationCode, RaceNumber);

            Load(filePath, releaseDateToLoad);
        }

        /// <summary> ファイルを読み込む </summary>
        /// <param name="filePath">ファイルパス</param>
        public override void Load(string filePath, DateTime releaseDateToLoad)
        {
            // The base call must come first because it provides Record for the parse that follows.
            // releaseDateToLoad is simply forwarded.
            base.Load(filePath, releaseDateToLoad);

            SetValuesFromRecord(Record);
        }

        public void Save()
        {
            // Shares the path rule with Load, so the same race key finds the saved file again.
            string filePath = GetFilePath(RaceDate, RaceLocationCode, RaceNumber);

            Save(filePath);
        }

        /// <summary> 指定したレコードから値を設定する </summary>
        /// <param name="record">ファイルから読み込んだデータ</param>
        private void SetValuesFromRecord(string record)
        {
            // Record is stored before any field is read, so it keeps the new text even when a
            // later conversion throws.
            this.Record = record;

            byte[] recordBytes;
            // All later positions are byte offsets into this Shift-JIS encoding. A double-byte
            // character in the text would move every following field.
            recordBytes = System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(record);

            ExtractOperation extractTool;
            extractTool = new ExtractOperation(recordBytes);

            // Layout starts at position 1: two bytes of type id, one of classification, then year,
            // month and day of the creation date in bytes 4 to 11.
            recordTypeId = new RecordTypeIdClass(extractTool.Extract(1, 2));
            dataClassification = extractTool.Extract(3, 1);

            {
                int year = Convert.ToInt32(extractTool.Extract(4, 4));
                int month = Convert.ToInt32(extractTool.Extract(8, 2));
                int day = Convert.ToInt32(extractTool.Extract(10, 2));
                createdDate = new DateTime(year, month, day);
            }

            {
                // The race date at bytes 12 to 19 has no fallback, so an impossible date throws
                // here.
                RaceDate = new DateTime(
                    Convert.ToInt32(extractTool.Extract(12, 4)),
                    Convert.ToInt32(extractTool.Extract(16, 2)),
                    Convert.ToInt32(extractTool.Extract(18, 2)));
            }

            // Location, the two counters at 22 and 24, and the race number are two-digit fields.
            RaceLocationCode = new RaceLocationContainer(Convert.ToInt32(extractTool.Extract(20, 2)));
            raceTime = Convert.ToInt32(extractTool.Extract(22, 2));
            raceDay = Convert.ToInt32(extractTool.Extract(24, 2));
            RaceNumber = Convert.ToInt32(extractTool.Extract(26, 2));

            {
                // Only month, day, hour and minute are stored, at 28 to 35. The year comes from
                // the race date and seconds are 0.
                int month = Convert.ToInt32(extractTool.Extract(28, 2));
                int day = Convert.ToInt32(extractTool.Extract(30, 2));
                int hour = Convert.ToInt32(extractTool.Extract(32, 2));
                int minutes = Convert.ToInt32(extractTool.Extract(34, 2));
                int seconds = 0;

                try
                {
                    releaseDate = new DateTime(RaceDate.Year, month, day, hour, minutes, seconds);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // An impossible combination, such as day 00 or minute 60, yields
                    // DateTime.MinValue instead of aborting the parse.
                    releaseDate = DateTime.MinValue;
                }
            }

            // The two horse counts take two digits each, at 36 and 38.
            registeredHorseCount = Convert.ToInt32(extractTool.Extract(36, 2));
            startedHorseCount = Convert.ToInt32(extractTool.Extract(38, 2));
            isTrioReleased = extractTool.Extract(40, 1);

            // Replacing the list keeps entries from an earlier record out of this one.
            trioOddsArray = new ArrayList();

            for (int i = 0; i < TRIO_ODDS_COUNT; i++)
            {
                // Slot i begins at 41 + 15 × i. Slot 0 spans 41 to 55, slot 1 starts at 56, and
                // slot 815 spans 12266 to 12280.
                string odds = extractTool.Extract(41 + 15 * i, 15);
                // Six leading spaces mark an empty slot, which is skipped. The list may hold fewer
                // than 816 entries, and positions in it are not slot numbers.
                if (odds.Substring(0, 6) != new string(' ', 6))
                {
                    TrioOddsClass trioOdds = new TrioOddsClass(odds);
                    trioOddsArray.Add(trioOdds);
                }
            }

            try
            {
                // This reads the 11-byte field right after the last slot, at byte 12281, and
                // scales it by 100. For example, 00000012345 becomes 1234500. If the conversion
                // fails, the total is 0, not the previous record's.
                trioBetAmount = Convert.ToInt64(extractTool.Extract(12281, 11)) * 100;
            }
            catch
            {
                trioBetAmount = 0;
            }

            // Sorting after all slots are added leaves the list in comparer order after every
            // parse.
            SortOddsData();
        }

        /// <summary> 指定したレースキーの発売日時をSavedフォルダから取得する。 </summary>
        /// <param name="raceKey">取得に使用するレースキー</param>
        /// <returns>レースキーに該当したSavedフォルダの発売日時をListで返却する。古い順にソートする。</returns>
        public static List<DateTime> GetSavedReleaseDateTimes(RaceKeyContainer raceKey)
        {
            // Reuses the Load and Save path and lets the base overload perform the lookup.
            string filePath = GetFilePath(raceKey.RaceDate, raceKey.RaceLocation, raceKey.RaceNumber);

            return GetSavedReleaseDateTimes(raceKey, filePath);
        }

        /* Exceptions */
        public class Exceptions
        {
            /// <summary>
            /// Shared base type for this class's exceptions, so a single catch covers them all. The
            /// parameterless constructor adds no message.
            /// </summary>
            public class O5Exceptions : ExceptionClass
            {
                public O5Exceptions() { }
                public O5Exceptions(string message) :
                    base(message) { }
            }

            /// <summary>
            /// Its full name is O5Class.Exceptions.FileNotFoundException.
            /// System.IO.FileNotFoundException is also in scope through the using directive, so
            /// catch clauses should qualify it.
            /// </summary>
            public class FileNotFoundException : O5Exceptions
            {
                public const string MESSAGE = "指定されたファイルが見つかりません。";
                /// <summary>
                /// Each of the three specific exceptions uses its MESSAGE constant when built
                /// without arguments; the string overload replaces it.
                /// </summary>
                public FileNotFoundException() :
                    base(MESSAGE) { }
                public FileNotFoundException(string message) :
                    base(message) { }
            }

            public class FileNameInvalidException : O5Exceptions
            {
                public const string MESSAGE = "指定されたファイル名が不正です。";
                public FileNameInvalidException() :
                    base(MESSAGE) { }
                public FileNameInvalidException(string message) :
                    base(message) { }
            }

            public class DataNullException : O5Exceptions
            {
                public const string MESSAGE = "データがありません。";
                public DataNullException() :
                    base(MESSAGE) { }
                public DataNullException(string message) :
                    base(message) { }
            }
        }
    }
}
