/*
 * Parses one fixed-width record of exacta odds for a single race, identified by race date,
 * location and race number, and finds the file that holds such records. Loading goes through the
 * base class, which fills Record. SetValuesFromRecord then encodes that string as Shift-JIS bytes
 * and slices it by byte position into header fields, up to 306 odds entries and a bet total. The
 * parameterless Load and Save build the file path from RaceDate, RaceLocationCode and RaceNumber,
 * so those must be set first. After each parse the odds list is a new list, sorted ascending by
 * ExactaOddsComparer.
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

namespace Caldavio.O4
{
    public class O4Class : BreakingOdds.BreakingOddsClass
    {
        /// <summary>
        /// Number of fixed 13-byte odds slots in a record. Starting at byte 41, the last slot ends
        /// at byte 4018, so the bet total read afterwards starts at 4019.
        /// </summary>
        public const int EXACTA_ODDS_COUNT = 306;

        private RecordTypeIdClass recordTypeId;
        public RecordTypeIdClass RecordTypeId
        {
            get { return recordTypeId; }
            set { recordTypeId = value; }
        }

        /// <summary>
        /// Raw one-byte value from position 3, stored as text without any check.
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
        /// Raw one-byte value from position 40, right before the first odds slot; it is kept as a
        /// string and not interpreted here.
        /// </summary>
        private string isExactaReleased;
        public string IsExactaReleased
        {
            get { return isExactaReleased; }
            set { isExactaReleased = value; }
        }

        /// <summary> 馬単オッズのコレクション（ArrayList型） </summary>
        private ArrayList exactaOddsArray = new ArrayList();
        /// <summary> 馬単オッズのコレクションを取得する。 </summary>
        public ArrayList ExactaOddsArray
        {
            // Holds ExactaOddsClass items, one per non-blank slot. Each parse assigns a new list,
            // so a reference taken earlier keeps the previous record's odds.
            get { return exactaOddsArray; }
            set { exactaOddsArray = value; }
        }

        /// <summary>
        /// Stays 0 until a record has been parsed.
        /// </summary>
        private Int64 exactaBetAmount;
        /// <summary> 馬単馬券発売票数合計 </summary>
        /// <remarks>単位：馬券</remarks>
        public Int64 ExactaBetAmount
        {
            get { return exactaBetAmount; }
            set { exactaBetAmount = value; }
        }

        /* Constructors ************************************************************ */
        public O4Class() { }

        /// <summary>
        /// Sets only the race key and reads no file, so the odds list stays empty until Load runs.
        /// </summary>
        public O4Class(DateTime raceDate, RaceLocationContainer raceLocation, int raceNumber)
        {
            RaceDate = raceDate;
            RaceLocationCode = raceLocation;
            RaceNumber = raceNumber;
        }

        /// <summary>
        /// Parses at once; a non-numeric digit field makes Convert throw a FormatException out of
        /// this constructor.
        /// </summary>
        public O4Class(string record)
        {
            SetValuesFromRecord(record);
        }

        /* Public methods **************************************************************** */
        /// <summary> 馬単オッズテーブルのソート </summary>
        public void SortOddsData()
        {
            // Sorts in place, so anyone already holding ExactaOddsArray sees the new order. The
            // ordering itself is defined by ExactaOddsComparer.
            ExactaOddsComparer c = new ExactaOddsComparer();

            c.Order = ExactaOddsComparer.EnumerationSortOrder.Ascending;
            exactaOddsArray.Sort(c);
        }

        /// <summary> ファイル名を取得する </summary>
        /// <param name="raceDate">対象レースの開催日</param>
        /// <param name="raceLocation">対象レースの開催場</param>
        /// <param name="raceNumber">対象レースの番号</param>
        /// <returns>ファイル名</returns>
        public static string GetFileName(DateTime raceDate,
                                         RaceLocationContainer raceLocation, int raceNumber)
        {
            // Produces names of the form O4_yyyy-MM-dd_<location name>_NNR.txt, with the race
            // number zero-padded to two digits, so race 7 becomes 07R.
            string fileName = string.Format("{0}_{1}_{2}_{3}R.txt",
                                             RecordTypeIdClass.EnumerationRecordTypeId.O4.ToString(),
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

            // The name carries no directory; the folder comes from PathsClass.Folders.O4.
            return Path.Combine(PathsClass.Folders.O4, fileName);
        }

        /// <summary> ファイルを読み込む </summary>
        public void Load(DateTime releaseDateToLoad)
        {
            // The race key properties must already be set, for example by the three-argument
            // constructor, because the path is built from whatever they currently hold.
            string filePath = GetFilePath(RaceDate, RaceLocationCode, RaceNumber);

            Load(filePath, releaseDateToLoad);
        }

        /// <summary> ファイルを読み込む </summary>
        /// <param name="filePath">ファイルパス</param>
        public override void Load(string filePath, DateTime releaseDateToLoad)
        {
            // The base load runs first because it supplies Record, which is parsed next.
            // releaseDateToLoad is only passed through here.
            base.Load(filePath, releaseDateToLoad);

            SetValuesFromRecord(Record);
        }

        public void Save()
        {
            // Uses the same path rule as Load, so a file saved here is found again with the same
            // race key.
            string filePath = GetFilePath(RaceDate, RaceLocationCode, RaceNumber);

            Save(filePath);
        }

        /// <summary> 指定したレコードから値を設定する </summary>
        /// <param name="record">ファイルから読み込んだデータ</param>
        private void SetValuesFromRecord(string record)
        {
            // Record is assigned before parsing, so it holds the new text even if a later field
            // fails to convert and the method throws.
            this.Record = record;

            byte[] recordBytes;
            // Extract positions count bytes of the Shift-JIS encoding, not string characters. A
            // double-byte character early in the record would therefore shift every later field.
            recordBytes = System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(record);

            ExtractOperation extractTool;
            extractTool = new ExtractOperation(recordBytes);

            // Fields are contiguous from position 1: two bytes of type id, one byte of
            // classification, then an eight-byte creation date split into year, month and day.
            recordTypeId = new RecordTypeIdClass(extractTool.Extract(1, 2));
            dataClassification = extractTool.Extract(3, 1);

            {
                int year = Convert.ToInt32(extractTool.Extract(4, 4));
                int month = Convert.ToInt32(extractTool.Extract(8, 2));
                int day = Convert.ToInt32(extractTool.Extract(10, 2));
                createdDate = new DateTime(year, month, day);
            }

            {
                // The race date occupies bytes 12 to 19. Unlike the release time below, an invalid
                // value here throws and has no fallback.
                RaceDate = new DateTime(
                    Convert.ToInt32(extractTool.Extract(12, 4)),
                    Convert.ToInt32(extractTool.Extract(16, 2)),
                    Convert.ToInt32(extractTool.Extract(18, 2)));
            }

            // Location, the two counters at 22 and 24, and the race number each take two digits.
            RaceLocationCode = new RaceLocationContainer(Convert.ToInt32(extractTool.Extract(20, 2)));
            raceTime = Convert.ToInt32(extractTool.Extract(22, 2));
            raceDay = Convert.ToInt32(extractTool.Extract(24, 2));
            RaceNumber = Convert.ToInt32(extractTool.Extract(26, 2));

            {
                // The release stamp at bytes 28 to 35 holds only month, day, hour and minute. The
                // year is taken from the race date just parsed, and seconds are fixed at 0.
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
                    // Values that cannot form a date, such as month 00 or hour 25, give
                    // DateTime.MinValue instead of failing the whole record.
                    releaseDate = DateTime.MinValue;
                }
            }

            // Registered and started horse counts take two digits each, at 36 and 38.
            registeredHorseCount = Convert.ToInt32(extractTool.Extract(36, 2));
            startedHorseCount = Convert.ToInt32(extractTool.Extract(38, 2));
            isExactaReleased = extractTool.Extract(40, 1);

            // A fresh list keeps odds from an earlier parse from mixing with this record's.
            exactaOddsArray = new ArrayList();

            for (int i = 0; i < EXACTA_ODDS_COUNT; i++)
            {
                // Slot i starts at 41 + 13 × i. For example, slot 0 covers bytes 41 to 53 and slot
                // 305 covers 4006 to 4018.
                string odds = extractTool.Extract(41 + 13 * i, 13);
                // A slot whose first four characters are all spaces counts as empty and is
                // skipped. The list can therefore hold fewer than 306 items, and list indexes do
                // not match slot numbers.
                if (odds.Substring(0, 4) != new string(' ', 4))
                {
                    ExactaOddsClass exactaOdds = new ExactaOddsClass(odds);
                    exactaOddsArray.Add(exactaOdds);
                }
            }

            try
            {
                // The 11-byte total is scaled by 100. For example, 00000000250 becomes 25000. If
                // the conversion fails, the total is 0, not the previous record's.
                exactaBetAmount = Convert.ToInt64(extractTool.Extract(4019, 11)) * 100;
            }
            catch
            {
                exactaBetAmount = 0;
            }

            // Sorting last puts the list in comparer order after every parse, whatever the slot
            // order in the record.
            SortOddsData();
        }

        /// <summary> 指定したレースキーの発売日時をSavedフォルダから取得する。 </summary>
        /// <param name="raceKey">取得に使用するレースキー</param>
        /// <returns>レースキーに該当したSavedフォルダの発売日時をListで返却する。古い順にソートする。</returns>
        public static List<DateTime> GetSavedReleaseDateTimes(RaceKeyContainer raceKey)
        {
            // Builds the same path that Load and Save use and passes it to the base overload,
            // which does the lookup.
            string filePath = GetFilePath(raceKey.RaceDate, raceKey.RaceLocation, raceKey.RaceNumber);

            return GetSavedReleaseDateTimes(raceKey, filePath);
        }

        /* Exceptions */
        public class Exceptions
        {
            /// <summary>
            /// Common base for this class's exceptions, so one catch can handle all of them. Its
            /// parameterless form supplies no message of its own.
            /// </summary>
            public class O4Exceptions : ExceptionClass
            {
                public O4Exceptions() { }
                public O4Exceptions(string message) :
                    base(message) { }
            }

            /// <summary>
            /// Nested, so its full name is O4Class.Exceptions.FileNotFoundException. The System.IO
            /// type of the same name is also in scope through the using directive, so the name
            /// needs qualifying when catching.
            /// </summary>
            public class FileNotFoundException : O4Exceptions
            {
                public const string MESSAGE = "指定されたファイルが見つかりません。";
                /// <summary>
                /// The parameterless constructors of these three exceptions pass their MESSAGE
                /// constant; the string overloads replace it.
                /// </summary>
                public FileNotFoundException() :
                    base(MESSAGE) { }
                public FileNotFoundException(string message) :
                    base(message) { }
            }

            public class FileNameInvalidException : O4Exceptions
            {
                public const string MESSAGE = "指定されたファイル名が不正です。";
                public FileNameInvalidException() :
                    base(MESSAGE) { }
                public FileNameInvalidException(string message) :
                    base(message) { }
            }

            public class DataNullException : O4Exceptions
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
