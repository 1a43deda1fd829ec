/*
 * Holds the race records of one race date, grouped by venue in three fixed slots, and moves them
 * to and from a text file for that date. Records enter through Insert(RAClass), which finds or
 * creates the venue's RALocationClass and hands the record on. Save writes every record of every
 * slot as one line, and Load reads those lines back through RAClass and Insert. The file name
 * carries the date, so Load(filePath) resets raceDate from it, while Load() and Save() build their
 * path from raceDate. Load does not clear the slots first, so loaded records add to what is
 * already held.
 */
using System;
using System.Text;
using JVLinkOperation;
using Caldavio.Code;
using Ldl.Path;

namespace Caldavio.RA
{
    public class RADateClass
    {
        /// <summary>
        /// The default constructor leaves this at DateTime.MinValue until the setter or
        /// Load(filePath) assigns it, and Load() and Save() derive the file path from it.
        /// </summary>
        private DateTime raceDate;

        /// <summary>
        /// One slot per venue, with null meaning free. Slots are taken first-come, so Save writes
        /// venues in the order they were first inserted.
        /// </summary>
        private RALocationClass[] raLocations = new RALocationClass[3];

        public RADateClass()
        {
        }
        public RADateClass(DateTime raceDate)
        {
            this.raceDate=raceDate;
        }
        /// <summary>
        /// Returns the stored instance itself, so changes to it show in this object. The freshly
        /// built rst is discarded on a match, and no match, including an all-empty day, throws
        /// RALocationClassNotFoundException.
        /// </summary>
        public RALocationClass GetRARaceLocation(RaceLocationContainer raceLocation)
        {
            RALocationClass rst = new RALocationClass();
            bool isFound = false;
            foreach(RALocationClass i in raLocations)
            {
                if(i!=null && i.RaceLocation.RaceLocationEnumeration==raceLocation.RaceLocationEnumeration)
                {
                    isFound = true;
                    rst = i;
                    break;
                }
            }
            if(isFound==false)
            {
                string message = "指定されたraceLocationに該当するRALocationが見つかりません。"
                    + "指定されたraceLocation：" + raceLocation.RaceLocationEnumeration.ToString();
                throw new Exceptions.RALocationClassNotFoundException(message);
            }
            return rst;
        }
        /// <summary>
        /// Only the slots are reset and raceDate is kept, so a following Load() reads the same
        /// date's file into an empty structure.
        /// </summary>
        public void Clear()
        {
            raLocations = new RALocationClass[3];
        }
        /// <summary>
        /// Uses the slot of a venue with the same code if one exists, otherwise the first free
        /// slot. A fourth new venue leaves index at -1 and throws StructureInvalidException.
        /// </summary>
        public void Insert(RAClass ra)
        {
            // The loop never stops early: a free slot is remembered only if none came before, but
            // a matching venue overwrites it. With slots [null, A, null] and a record for A, index
            // becomes 0 at the first slot and then 1, so the record joins A instead of opening a
            // duplicate.
            int index = -1;
            for(int i=0;i<raLocations.Length;i++)
            {
                if(raLocations[i]==null)
                {
                    if(index==-1)
                    {
                        index = i;
                    }
                }
                else if(raLocations[i].RaceLocation.RaceLocationEnumeration
                    ==ra.RaceLocationCode.RaceLocationEnumeration)
                {
                    index = i;
                }
            }
            if(index==-1)
            {
                throw new Exceptions.StructureInvalidException();
            }
            // A new venue takes its date, venue, time and day from the first record that reaches
            // it; later records do not change them.
            if(raLocations[index]==null)
            {
                raLocations[index] = new RALocationClass(ra.RaceDate, ra.RaceLocationCode,
                    ra.RaceTime, ra.RaceDay);
            }
            raLocations[index].Insert(ra);
        }
        /// <summary>
        /// Uses the same slot search as Insert(RAClass), but replaces the whole slot, so a venue
        /// already present loses its earlier RALocationClass and every record in it.
        /// </summary>
        public void Insert(RALocationClass raLocation)
        {
            int index = -1;
            for (int i = 0; i < raLocations.Length; i++)
            {
                if (raLocations[i] == null)
                {
                    if (index == -1)
                    {
                        index = i;
                    }
                }
                else if (raLocations[i].RaceLocation.RaceLocationEnumeration
                    == raLocation.RaceLocation.RaceLocationEnumeration)
                {
                    index = i;
                }
            }
            if(index==-1)
            {
                throw new Exceptions.StructureInvalidException();
            }
            raLocations[index] = raLocation;
        }
        /// <summary>
        /// Matches by reference, not by venue: another RALocationClass for the same venue stays,
        /// and an instance not held is ignored.
        /// </summary>
        public void Remove(RALocationClass raLocation)
        {
            for (int i = 0; i < raLocations.Length; i++)
            {
               if(raLocations[i]==raLocation)
               {
                   raLocations[i] = null;
               }

            }
        }
        //以下はファイル操作用。
        public static string GetFileName(DateTime raceDate)
        {
            // Produces RA_, then the 10-character yyyy-MM-dd date, then .txt. GetDateFromFileName
            // relies on this layout.
            return String.Format("{0}_{1}.txt", RecordTypeIdClass.EnumerationRecordTypeId.RA.ToString(),
                raceDate.ToString("yyyy-MM-dd"));
        }
        public static string GetFilePath(DateTime raceDate)
        {
            string fileName = GetFileName(raceDate);
            return System.IO.Path.Combine(PathsClass.Folders.RA, fileName);
        }
        private DateTime GetDateFromFileName(string fileName) //RA_YYYY-MM-DD.txt
        {
            // Takes the 10 characters after the 3-character prefix. A name shorter than 13
            // characters throws from Substring, which sits outside the try.
            string date = fileName.Substring(3,10);
            DateTime rst = DateTime.MinValue;
            try
            {
                rst = Convert.ToDateTime(date);
            }
            catch
            {
                throw new Exceptions.FileNameInvalidException("指定されたファイル名が不正です。" + "指定されたファイル名："
                    + fileName);
            }
            return rst;
        }
        public void Load()
        {
            string filePath = GetFilePath(raceDate);
            Load(filePath);
        }
        public void Load(string filePath)
        {
            if (System.IO.File.Exists(filePath) == false)
            {
                string message = "指定されたファイルは見つかりませんでした。" + "指定されたファイルパス："
                    + filePath;
                throw new Exceptions.FileNotFoundException(message);
            }
            string fileName = System.IO.Path.GetFileName(filePath);
            // Loading another day's file retargets a later Save() to that day's path.
            this.raceDate = GetDateFromFileName(fileName);

            using (System.IO.StreamReader sr = new System.IO.StreamReader(filePath,
                Encoding.Default))
            {
                while (sr.Peek() != -1)
                {
                    string record = sr.ReadLine();
                    if(record.Length!=0)
                    {
                        // Each non-blank line must be a whole record. A fourth venue in the file
                        // throws StructureInvalidException after the earlier lines are already
                        // inserted.
                        RAClass ra = new RAClass(record);
                        Insert(ra);
                    }
                }
            }
        }
        public void Save()
        {
            string filePath = GetFilePath(raceDate);
            Save(filePath);
        }
        public void Save(string filePath)
        {
            // All of the text is built in memory before the file is opened, so an empty structure
            // throws DataNullException without truncating an existing file.
            string data = "";
            using (System.IO.StringWriter sw = new System.IO.StringWriter())
            {
                foreach(RALocationClass rl in this.RaLocations)
                {
                    if(rl!=null)
                    {
                        foreach(RAClass r in rl.RAs)
                        {
                            if(r!=null)
                            {
                                string rc = r.Record;
                                // Breaks inside a record are removed so that each record fills
                                // exactly one line, which Load needs because it reads with
                                // ReadLine.
                                rc=rc.Replace("\r\n", "");
                                rc=rc.Replace("\r", "");
                                rc=rc.Replace("\n", "");

                                sw.WriteLine(rc);
                            }
                        }
                    }
                }
                data = sw.ToString();
            }
            if(data.Length==0)
            {
                throw new Exceptions.DataNullException("データがないためRAデータの保存処理を実行できません。");
            }

            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath, false,
                Encoding.Default))
            {
                sw.Write(data);
            }
        }
        //Property
        public DateTime RaceDate
        {
            get
            {
                return this.raceDate;
            }
            set
            {
                this.raceDate = value;
            }
        }
        public RALocationClass[] RaLocations
        {
            get
            {
                // Returns the live array, not a copy. Assigning a different array through the
                // setter changes the slot count, because both Insert loops use its Length.
                return this.raLocations;

            }
            set
            {
                this.raLocations = value;
            }
        }
        //Exception
        public class Exceptions
        {
            /// <summary>
            /// All five exception types below derive from this one, so a single catch of it covers
            /// everything this class throws itself.
            /// </summary>
            public class RADateCollectionExceptions : JVExceptions.Exception.ExceptionClass
            {
                public RADateCollectionExceptions()
                {
                }
                public RADateCollectionExceptions(string message)
                    : base(message)
                {
                }
            }
            public class StructureInvalidException:RADateCollectionExceptions
            {
                public const string MESSAGE = "レース構造が不正です。レース会場数が規定値を超えました。";

                public StructureInvalidException():base(MESSAGE)
                {
                }
                public StructureInvalidException(string message):base(message)
                {
                }
            }
            public class FileNotFoundException : RADateCollectionExceptions
            {
                public const string MESSAGE = "指定されたファイルが見つかりません。";

                public FileNotFoundException() : base(MESSAGE)
                {
                }
                public FileNotFoundException(string message) : base(message)
                {
                }
            }
            public class FileNameInvalidException:RADateCollectionExceptions
            {
                public const string MESSAGE = "指定されたファイル名が不正です。";

                public FileNameInvalidException() : base(MESSAGE)
                {
                }
                public FileNameInvalidException(string message) : base(message)
                {
                }
            }
            public class DataNullException:RADateCollectionExceptions
            {
                public const string MESSAGE = "データがありません。";
                public DataNullException():base(MESSAGE)
                {
                }
                public DataNullException(string message):base(message)
                {
                }
            }
            public class RALocationClassNotFoundException:RADateCollectionExceptions
            {
                public const string MESSAGE = "指定されたRALocationは見つかりません。";
                public RALocationClassNotFoundException():base(MESSAGE)
                {
                }
                public RALocationClassNotFoundException(string message):base(message)
                {
                }
            }

        }
    }
}
