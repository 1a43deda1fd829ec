/*
 * Keeps text records in a file, one line each, and picks them out by a release time parsed from
 * fixed fields of the line. Save reads the existing lines and keys them by that time. It then puts
 * Record under its own time and rewrites the whole file oldest first. Load scans every line and
 * keeps the latest one not after the requested time. GetSavedReleaseDateTimes lists the saved
 * times. Lines whose time fields fail to parse all get DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using JVExceptions.Exception;
using JVLinkOperation;
using JVLinkOperation.Extract;

namespace Caldavio.BreakingOdds
{
    /// <summary>
    /// 速報オッズ（O1、O2、O4、O5）の基底クラスです。
    /// 1つのレースのファイルに発表ごとのレコードを1行ずつ保存し、発表日時を指定して読み込みます。
    /// </summary>
    public class BreakingOddsClass
    {
        private DateTime raceDate;
        private RaceLocationContainer raceLocationCode;
        private int raceNumber;
        private string record;

        public BreakingOddsClass()
        {
        }

        /// <summary>
        /// 指定した発表日時以前で最新のレコードをファイルから読み込み、Recordに設定します。
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="releaseDateToLoad">発表日時（DateTime.MaxValueで最新）</param>
        public virtual void Load(string filePath, DateTime releaseDateToLoad)
        {
            // Checked up front so a missing file raises the nested FileNotFoundException rather
            // than the System.IO one from StreamReader.
            if (File.Exists(filePath) == false)
            {
                throw new Exceptions.FileNotFoundException("指定されたファイルは見つかりませんでした。指定されたファイルパス：" + filePath);
            }

            // found stays null until a line qualifies, which is how a file with no usable line is
            // detected below.
            string found = null;
            DateTime foundReleaseDate = DateTime.MinValue;
            foreach (string line in ReadRecords(filePath))
            {
                DateTime releaseDate = GetReleaseDate(line);
                // Ties go to the later line because of >=. For example, with lines at 10:00,
                // 10:30, 10:30 and 11:00 and a request for 10:45, the second 10:30 line is kept.
                // Unparsable lines carry MinValue, so they qualify for any request but lose to any
                // parsed time.
                if (releaseDate <= releaseDateToLoad && (found == null || releaseDate >= foundReleaseDate))
                {
                    found = line;
                    foundReleaseDate = releaseDate;
                }
            }
            if (found == null)
            {
                // Reached when the file has no non-empty lines or every time in it is later than
                // the request.
                throw new Exceptions.DataNullException("指定された発表日時以前のデータがありません。指定された発表日時：" + releaseDateToLoad.ToString());
            }
            this.record = found;
        }

        /// <summary>
        /// Recordをファイルに追加保存します。同じ発表日時のレコードは置き換え、発表日時の古い順に並べます。
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        public void Save(string filePath)
        {
            // Record must be set first, by Load or by the Record setter.
            if (string.IsNullOrEmpty(this.record))
            {
                throw new Exceptions.DataNullException("データがないため保存処理を実行できません。");
            }
            // Line breaks are stripped because each record must fill exactly one line; otherwise
            // ReadRecords would split it into several records.
            string current = this.record.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");

            // Keyed by release time: the current record replaces a saved one of the same time, and
            // the values come out oldest first.
            SortedDictionary<DateTime, string> records = new SortedDictionary<DateTime, string>();
            if (File.Exists(filePath))
            {
                foreach (string line in ReadRecords(filePath))
                {
                    // A later line with the same time overwrites an earlier one, so duplicates
                    // shrink to one on save and all unparsable lines collapse into a single
                    // MinValue entry.
                    records[GetReleaseDate(line)] = line;
                }
            }
            // Written last so the current record wins over a saved line with the same time.
            records[GetReleaseDate(current)] = current;

            // false truncates the file, so it is rebuilt wholly from records; Encoding.Default
            // matches ReadRecords.
            using (StreamWriter sw = new StreamWriter(filePath, false, Encoding.Default))
            {
                foreach (string line in records.Values)
                {
                    sw.WriteLine(line);
                }
            }
        }

        /// <summary>
        /// ファイルに保存された発表日時を古い順に取得します。ファイルがなければ空です。
        /// </summary>
        public static List<DateTime> GetSavedReleaseDateTimes(RaceKeyContainer raceKey, string filePath)
        {
            List<DateTime> releaseDates = new List<DateTime>();
            if (File.Exists(filePath))
            {
                foreach (string line in ReadRecords(filePath))
                {
                    releaseDates.Add(GetReleaseDate(line));
                }
            }
            // Sorted so the order is oldest first whatever the line order; unlike Save, duplicate
            // times are kept.
            releaseDates.Sort();
            return releaseDates;
        }

        private static List<string> ReadRecords(string filePath)
        {
            List<string> records = new List<string>();
            using (StreamReader sr = new StreamReader(filePath, Encoding.Default))
            {
                while (sr.Peek() != -1)
                {
                    string line = sr.ReadLine();
                    // Blank lines are dropped, so they never count as records or get a MinValue
                    // time.
                    if (line.Length != 0)
                    {
                        records.Add(line);
                    }
                }
            }
            return records;
        }

        /// <summary>
        /// レコードの開催年（12バイト目から）と発表月日時分（28バイト目から）より発表日時を取得します。
        /// 不正な値はDateTime.MinValueです。
        /// </summary>
        private static DateTime GetReleaseDate(string record)
        {
            try
            {
                // Year comes from Extract(record, 12, 4), and month, day, hour and minute from 28,
                // 30, 32 and 34 with length 2; seconds are zero. For example, fields 2010, 04, 12,
                // 15 and 30 give 2010-04-12 15:30:00.
                return new DateTime(
                    Convert.ToInt32(ExtractOperation.Extract(record, 12, 4)),
                    Convert.ToInt32(ExtractOperation.Extract(record, 28, 2)),
                    Convert.ToInt32(ExtractOperation.Extract(record, 30, 2)),
                    Convert.ToInt32(ExtractOperation.Extract(record, 32, 2)),
                    Convert.ToInt32(ExtractOperation.Extract(record, 34, 2)), 0);
            }
            catch (ArgumentOutOfRangeException)
            {
                // The DateTime constructor throws this for an impossible value such as month 13.
                return DateTime.MinValue;
            }
            catch (FormatException)
            {
                // Convert.ToInt32 throws this for text that is not a number.
                return DateTime.MinValue;
            }
        }

        public DateTime RaceDate
        {
            get { return raceDate; }
            set { raceDate = value; }
        }

        public RaceLocationContainer RaceLocationCode
        {
            get { return raceLocationCode; }
            set { raceLocationCode = value; }
        }

        public int RaceNumber
        {
            get { return raceNumber; }
            set { raceNumber = value; }
        }

        /// <summary>
        /// 読み込んだ、または保存するレコード
        /// </summary>
        public string Record
        {
            get { return record; }
            set { record = value; }
        }

        /* Exceptions */
        public class Exceptions
        {
            /// <summary>
            /// Common base for this class's errors, so one catch covers both; it extends
            /// ExceptionClass.
            /// </summary>
            public class BreakingOddsExceptions : ExceptionClass
            {
                public BreakingOddsExceptions() { }
                public BreakingOddsExceptions(string message) :
                    base(message) { }
            }

            /// <summary>
            /// Inside this class the name resolves to this nested type, not
            /// System.IO.FileNotFoundException, even though System.IO is imported.
            /// </summary>
            public class FileNotFoundException : BreakingOddsExceptions
            {
                public const string MESSAGE = "指定されたファイルが見つかりません。";
                public FileNotFoundException() :
                    base(MESSAGE) { }
                public FileNotFoundException(string message) :
                    base(message) { }
            }

            public class DataNullException : BreakingOddsExceptions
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
