/*
 * Fetches one day's records of data type "0B12" through a JVLink session and keeps those for the
 * race date: HR records go into an HRCollectionClass, while RA and SE each keep only the last
 * matching record. Download first checks that the current time is within seven days from 08:00 on
 * the race date. It then opens a session, reads until JVRead returns 0, and after deleting a file
 * that reads back bad it starts a whole new session. Load and Save act on the HR collection alone,
 * and CheckDataFilesExist looks only for its file. Each operation raises its event only when it
 * finishes without an exception.
 */
using System;
using System.IO;
using Caldavio.Code;

using Caldavio.HR;
using Caldavio.RA;
using JVLinkOperation;

namespace Caldavio.OB12
{
    /// <summary>
    /// raceDate drives the download window, the request key, the record filter and the HR file
    /// path; the other race fields are only stored and exposed through properties.
    /// </summary>
    public class OB12Class
    {
        /// <summary>
        /// Data classification id passed to JVRTOpen as its first argument.
        /// </summary>
        public const string DATA_CLASSIFICATION_ID = "0B12";

        public class Exceptions
        {
            /// <summary>
            /// Common base for this class's exceptions, so a caller can catch them apart from other
            /// ExceptionClass types.
            /// </summary>
            public class OB12Exceptions : JVExceptions.Exception.ExceptionClass
            {
                public OB12Exceptions()
                {
                }
                public OB12Exceptions(string message) : base(message)
                {
                }
            }
            public class OutOfDownloadTimeSpanException : OB12Exceptions
            {
                /// <summary>
                /// Default text for the parameterless constructor; Download uses the string
                /// constructor and appends the race date as yyyy/MM/dd.
                /// </summary>
                public const string MESSAGE = "指定されたレースは提供期間外です。";

                public OutOfDownloadTimeSpanException() : base(MESSAGE)
                {

                }
                public OutOfDownloadTimeSpanException(string message) : base(message)
                {

                }
            }
        }

        /// <summary>
        /// In the window, the request key and the record filter, only the year, month and day of
        /// this value count.
        /// </summary>
        private DateTime raceDate;
        private RaceLocationContainer raceLocation;
        private int raceTime;
        private int raceDay;
        private int raceNumber;

        /// <summary>
        /// The typed constructor starts these as empty objects, and Download replaces them when a
        /// record for raceDate arrives; the parameterless constructor leaves them and hrs null.
        /// </summary>
        private Caldavio.RA.RAClass ra;
        private Caldavio.SE.SEClass se;
        private Caldavio.HR.HRCollectionClass hrs;

        public event DownloadedEventHandler Downloaded;
        public event LoadedEventHandler Loaded;
        public event SavedEventHandler Saved;

        /// <summary>
        /// Load and Save dereference hrs, so Hrs must be assigned before either is called with this
        /// constructor; Download builds its own collection.
        /// </summary>
        public OB12Class()
        {

        }

        /// <summary>
        /// The HR collection is tied to raceDate here; setting RaceDate later does not rebuild it,
        /// so Load and Save keep this date until Download makes a new collection.
        /// </summary>
        public OB12Class(DateTime raceDate, RaceLocationContainer raceLocation, int raceTime, int raceDay, int raceNumber)
        {
            this.raceDate = raceDate;
            this.raceLocation = raceLocation;
            this.raceTime = raceTime;
            this.raceDay = raceDay;
            this.raceNumber = raceNumber;
            this.ra = new RA.RAClass();
            this.se = new SE.SEClass();
            this.hrs = new HR.HRCollectionClass(raceDate);
        }

        #region // メイン処理（スタティック使用時）
        // メイン処理（スタティック使用時）

        public bool CheckDataFilesExist()
        {
            return CheckDataFilesExist(this.raceDate);
        }

        /// <summary>
        /// True only when the HR file for that date exists; no RA or SE file is checked.
        /// </summary>
        public static bool CheckDataFilesExist(DateTime raceDate)
        {
            string hrFilePath = Caldavio.HR.HRCollectionClass.GetFilePath(raceDate);
            bool retVal = true;

            if (File.Exists(hrFilePath) == false)
            {
                retVal = false;
            }

            return retVal;
        }

        public void Load()
        {
            // If hrs.Load throws, the exception reaches the caller and Loaded is not raised.
            this.hrs.Load();
            if (this.Loaded != null)
            {
                this.Loaded(this, new EventArgs());
            }
        }

        public void Save()
        {
            // As with Load, Saved is raised only when hrs.Save returns normally.
            this.hrs.Save();
            if (this.Saved != null)
            {
                this.Saved(this, new EventArgs());
            }
        }

        #endregion

        #region // ファイル操作

        /// <summary>
        /// Example: for a race on day D the result is true from D 08:00 up to, but not including,
        /// D+7 08:00, both in local time from DateTime.Now; D 07:59 and D+7 08:00 give false.
        /// </summary>
        private bool CheckTimeSpanToDownload()
        {
            bool retVal = false;

            DateTime startBaseDateTime = new DateTime(this.raceDate.Year, this.raceDate.Month, this.raceDate.Day, 8, 0, 0);
            DateTime endBaseDateTime = startBaseDateTime.AddDays(7);

            if (DateTime.Now >= startBaseDateTime && DateTime.Now < endBaseDateTime)
            {
                retVal = true;
            }

            return retVal;
        }

        public void Download()
        {
            // Outside the window the method throws before anything is reset or read, and
            // Downloaded is not raised.
            if(CheckTimeSpanToDownload() == false)
            {
                string message = "指定されたレースは提供期間外です。指定されたレース：" + this.raceDate.ToString("yyyy/MM/dd");
                throw new Exceptions.OutOfDownloadTimeSpanException(message);
            }

            // The loop repeats only when a bad file set retry; any other exception leaves the
            // method.
            while (true)
            {
                // Only the HR collection is reset, on each pass, so a retry does not add the
                // records read before it again. RA and SE keep their earlier values unless a
                // matching record replaces them during this download.
                this.hrs = new HR.HRCollectionClass(this.raceDate);
                JVDTLabLib.JVLinkClass jvLink = new JVDTLabLib.JVLinkClass();
                bool retry = false;

                // The verify call turns a failing return code into an exception.
                int iResult = jvLink.JVInit("UNKNOWN");
                JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVInit, iResult);

                try
                {
                    /*** ファイル取得開始処理 ***/
                    // The request key is only the date as yyyyMMdd, so the location, time, day and
                    // race number fields play no part.
                    string stRaceYearMonthDay = string.Format("{0}{1}{2}", 
                        this.raceDate.Year.ToString(), this.raceDate.Month.ToString("00"), this.raceDate.Day.ToString("00"));
                    // A failing open code throws from the verify call, and the finally block below
                    // still closes the session.
                    iResult = jvLink.JVRTOpen(DATA_CLASSIFICATION_ID, stRaceYearMonthDay);
                    JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVRTOpen, iResult);

                    // One JVRead call yields one record; the code treats a positive code as a
                    // record, 0 as the end of the data, and the exceptions from the verify call as
                    // retry or wait cases.
                    do
                    {
                        /*** ダウンロードしたデータを読込み ***/
                        string stBuff = "";
                        int iByteSize = 1272;
                        string stPath = "";

                        // All three are out parameters, so JVRead sets them; stPath names the file
                        // to delete if the read fails.
                        iResult = jvLink.JVRead(out stBuff, out iByteSize, out stPath);
                        try
                        {
                            JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVRead, iResult);
                        }
                        catch (JVExceptions.Exception.JVRead.DownloadedFileDataInvalidException)
                        {
                            // A file that reads back invalid is deleted and the session is
                            // reopened.
                            int fileDeleteResult = jvLink.JVFiledelete(stPath);
                            JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVFiledelete, fileDeleteResult);
                            retry = true;
                            break;
                        }
                        catch (JVExceptions.Exception.JVRead.DownloadedFileSizeInvalidException)
                        {
                            // Same handling as invalid data: delete the file, then leave the read
                            // loop with retry set so the outer loop opens a new session; a failing
                            // delete throws instead.
                            int fileDeleteResult = jvLink.JVFiledelete(stPath);
                            JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVFiledelete, fileDeleteResult);
                            retry = true;
                            break;
                        }
                        catch (JVExceptions.Exception.JVRead.FileDownloadingException)
                        {
                            // The file is still downloading: wait 200 ms and read again; continue
                            // in a do-while goes to its condition, so the loop goes on while
                            // iResult is nonzero.
                            System.Threading.Thread.Sleep(200);
                            continue;
                        }

                        // A negative code that the verify call lets through matches neither
                        // branch, and the loop reads on.
                        if (iResult > 0)
                        {
                            // The record type is matched by comparing the start of the buffer with
                            // the enum name; other types are skipped.
                            if (stBuff.StartsWith(Code.RecordTypeIdClass.EnumerationRecordTypeId.HR.ToString()) == true)
                            {
                                // The eight characters Extract takes at position 12 must equal
                                // raceDate as yyyyMMdd, so records for any other date are dropped.
                                string recordRaceDate = JVLinkOperation.Extract.ExtractOperation.Extract(stBuff, 12, 8);
                                if (this.raceDate.ToString("yyyyMMdd") == recordRaceDate)
                                {
                                    HRClass hr = new HRClass(stBuff);
                                    // HR records accumulate: each matching record adds one entry.
                                    this.hrs.Add(hr);
                                }
                            }
                            else if (stBuff.StartsWith(Code.RecordTypeIdClass.EnumerationRecordTypeId.RA.ToString()) == true)
                            {
                                string recordRaceDate = JVLinkOperation.Extract.ExtractOperation.Extract(stBuff, 12, 8);
                                if (this.raceDate.ToString("yyyyMMdd") == recordRaceDate)
                                {
                                    // RA and SE hold one record each, so a later match overwrites
                                    // an earlier one and the last matching record read is kept.
                                    this.ra = new RA.RAClass(stBuff);
                                }
                            }
                            else if (stBuff.StartsWith(Code.RecordTypeIdClass.EnumerationRecordTypeId.SE.ToString()) == true)
                            {
                                string recordRaceDate = JVLinkOperation.Extract.ExtractOperation.Extract(stBuff, 12, 8);
                                if (this.raceDate.ToString("yyyyMMdd") == recordRaceDate)
                                {
                                    this.se = new SE.SEClass(stBuff);
                                }
                            }
                        }
                        else if (iResult == 0)
                        {
                            // End of data; with retry still false the outer loop ends too.
                            break;
                        }
                    }
                    while (iResult != 0);

                    /*** ダウンロードファイル全行取得終了 ***/
                }
                finally
                {
                    /*** jvLinkのクローズはココに書く ***/
                    jvLink.JVClose();
                }

                // Checked only after JVClose; a retry reads everything again in a new session.
                if (retry)
                {
                    continue;
                }
                break;
            }
        
            // Raised once, after the pass that read to the end without a retry.
            if (this.Downloaded != null)
            {
                this.Downloaded(this, new EventArgs());
            }

        }

        #endregion

        #region // プロパティ定義

        /// <summary>
        /// Setters only store the value: a new RaceDate affects the next Download and
        /// CheckDataFilesExist but leaves ra, se and hrs as they are.
        /// </summary>
        public DateTime RaceDate
        {
            get
            {
                return raceDate;
            }
            set
            {
                raceDate = value;
            }
        }

        public RaceLocationContainer RaceLocation
        {
            get
            {
                return raceLocation;
            }
            set
            {
                raceLocation = value;
            }
        }

        public int RaceTime
        {
            get
            {
                return raceTime;
            }
            set
            {
                raceTime = value;
            }
        }

        public int RaceDay
        {
            get
            {
                return raceDay;
            }
            set
            {
                raceDay = value;
            }
        }

        public int RaceNumber
        {
            get
            {
                return raceNumber;
            }
            set
            {
                raceNumber = value;
            }
        }

        public Caldavio.RA.RAClass Ra
        {
            get
            {
                return ra;
            }
            set
            {
                ra = value;
            }
        }

        public Caldavio.SE.SEClass Se
        {
            get
            {
                return se;
            }
            set
            {
                se = value;
            }
        }

        /// <summary>
        /// Replacing the collection changes what Load and Save act on; Download discards it for a
        /// new one.
        /// </summary>
        public Caldavio.HR.HRCollectionClass Hrs
        {
            get
            {
                return hrs;
            }
            set
            {
                hrs = value;
            }
        }

        #endregion

        #region // デリゲート定義

        /// <summary>
        /// The three events share this shape and pass empty EventArgs; the data is read through Ra,
        /// Se and Hrs.
        /// </summary>
        public delegate void DownloadedEventHandler(object sender, EventArgs e);

        public delegate void LoadedEventHandler(object sender, EventArgs e);

        public delegate void SavedEventHandler(object sender, EventArgs e);
        
        #endregion
    }
}
