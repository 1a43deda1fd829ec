/*
 * Groups a race day's SE records by venue into three SELocationClass slots, each of which groups
 * them by race and horse number. Load reads one record per line from the day's file and feeds each
 * one through Insert. Save walks slots, races and horses in order and writes each raw record back,
 * so a later Load rebuilds the same grouping. GetSERaceLocation finds a venue's slot or throws.
 * The nested exceptions all derive from the JV exception base type that RaceDetailsForm catches.
 */
using System;
using System.Collections;
using System.Text;
using JVLinkOperation;
using Caldavio.Code;
using Ldl.Path;

namespace Caldavio.SE
{
    /// <summary>
    /// SEテーブルの開催日ごとのデータを取り扱うクラスです。
    /// </summary>
    public class SEDateClass
    {
        private DateTime raceDate;

        /// <summary>
        /// Room for three venues per day; Insert and GetSERaceLocation treat a null slot as empty.
        /// </summary>
        private SELocationClass[] seLocations = new SELocationClass[3];

        public SEDateClass(DateTime raceDate)
        {
            this.raceDate = raceDate;
        }

        public SELocationClass GetSERaceLocation(RaceLocationContainer raceLocation)
        {
            // A linear search that skips empty slots and compares venues by enumeration value
            // rather than by reference.
            foreach (SELocationClass i in seLocations)
            {
                if (i != null && i.RaceLocation.RaceLocationEnumeration == raceLocation.RaceLocationEnumeration)
                {
                    return i;
                }
            }
            string message = "指定されたraceLocationに該当するSELocationが見つかりません。"
                + "指定されたraceLocation：" + raceLocation.RaceLocationEnumeration.ToString();
            throw new Exceptions.SELocationClassNotFoundException(message);
        }

        public void Clear()
        {
            // Drops every venue by swapping in a new three-slot array.
            seLocations = new SELocationClass[3];
        }

        /// <summary>
        /// Uses the slot of a venue with the same code if one exists, otherwise the first free
        /// slot, as RADateClass does.
        /// </summary>
        public void Insert(SEClass se)
        {
            // Example: with slots [A, empty, B] and a B record, slot 1 is first noted as free,
            // then slot 2 matches and wins. With [B, empty, empty], slot 0 matches first, and the
            // free slot is ignored because index is no longer -1.
            int index = -1;
            for (int i = 0; i < seLocations.Length; i++)
            {
                if (seLocations[i] == null)
                {
                    if (index == -1)
                    {
                        index = i;
                    }
                }
                else if (seLocations[i].RaceLocation.RaceLocationEnumeration
                    == se.RaceLocationCode.RaceLocationEnumeration)
                {
                    index = i;
                }
            }
            if (seLocations[index] == null)
            {
                // The new venue takes its date and venue code from the first record placed in it.
                seLocations[index] = new SELocationClass(se.RaceDate, se.RaceLocationCode);
            }
            seLocations[index].Insert(se);
        }

        //以下はファイル操作用。
        public static string GetFileName(DateTime raceDate)
        {
            // Gives names of the form SE_yyyy-MM-dd.txt, using the enum member's name as the
            // prefix.
            return String.Format("{0}_{1}.txt", RecordTypeIdClass.EnumerationRecordTypeId.SE.ToString(),
                raceDate.ToString("yyyy-MM-dd"));
        }
        public static string GetFilePath(DateTime raceDate)
        {
            return System.IO.Path.Combine(PathsClass.Folders.SE, GetFileName(raceDate));
        }
        public void Load()
        {
            string filePath = GetFilePath(raceDate);
            if (System.IO.File.Exists(filePath) == false)
            {
                string message = "指定されたファイルは見つかりませんでした。" + "指定されたファイルパス："
                    + filePath;
                // This is the nested FileNotFoundException, not the System.IO one, so a catch of
                // the JV base type handles it.
                throw new Exceptions.FileNotFoundException(message);
            }
            // Encoding.Default here matches the encoding Save writes with.
            using (System.IO.StreamReader sr = new System.IO.StreamReader(filePath, Encoding.Default))
            {
                while (sr.Peek() != -1)
                {
                    string record = sr.ReadLine();
                    if (record.Length != 0)
                    {
                        // Blank lines are skipped. Records merge into what is already held, so
                        // loading the same file twice replaces entries with the same race and
                        // horse rather than doubling them.
                        Insert(new SEClass(record));
                    }
                }
            }
        }
        public void Save()
        {
            string data = "";
            using (System.IO.StringWriter sw = new System.IO.StringWriter())
            {
                foreach (SELocationClass sl in this.seLocations)
                {
                    if (sl == null)
                    {
                        continue;
                    }
                    foreach (ArrayList race in sl.SEs)
                    {
                        if (race == null)
                        {
                            continue;
                        }
                        foreach (SEClass se in race)
                        {
                            // Each record takes exactly one line, as Load reads one record per line.
                            sw.WriteLine(se.Record.Replace("\r\n", "").Replace("\r", "").Replace("\n", ""));
                        }
                    }
                }
                data = sw.ToString();
            }
            // Checked before the file is opened, so an empty collection throws and leaves any
            // existing file as it was.
            if (data.Length == 0)
            {
                throw new Exceptions.DataNullException("データがないためSEデータの保存処理を実行できません。");
            }

            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(GetFilePath(raceDate), false,
                Encoding.Default))
            {
                sw.Write(data);
            }
        }
        //Property
        public DateTime RaceDate
        {
            get { return this.raceDate; }
            set { this.raceDate = value; }
        }
        public SELocationClass[] SELocations
        {
            get { return this.seLocations; }
            set { this.seLocations = value; }
        }
        //Exception
        public class Exceptions
        {
            /// <summary>
            /// The base of the nested exceptions; deriving from the JV exception type lets one
            /// catch clause handle all of them.
            /// </summary>
            public class SEDateCollectionExceptions : JVExceptions.Exception.ExceptionClass
            {
                public SEDateCollectionExceptions()
                {
                }
                public SEDateCollectionExceptions(string message)
                    : base(message)
                {
                }
            }
            public class FileNotFoundException : SEDateCollectionExceptions
            {
                public const string MESSAGE = "指定されたファイルが見つかりません。";

                public FileNotFoundException() : base(MESSAGE)
                {
                }
                public FileNotFoundException(string message) : base(message)
                {
                }
            }
            public class DataNullException : SEDateCollectionExceptions
            {
                public const string MESSAGE = "データがありません。";
                public DataNullException() : base(MESSAGE)
                {
                }
                public DataNullException(string message) : base(message)
                {
                }
            }
            public class SELocationClassNotFoundException : SEDateCollectionExceptions
            {
                public const string MESSAGE = "指定されたSELocationは見つかりません。";
                public SELocationClassNotFoundException() : base(MESSAGE)
                {
                }
                public SELocationClassNotFoundException(string message) : base(message)
                {
                }
            }
        }
    }
}
