/*
 * Downloads the RCVN data through JVLinkClass and keeps the UM and KS records it yields for one
 * race date in two collections, which can also be saved and reloaded per date. Download opens the
 * data from seven days before the race date, then polls until JVStatus shows that the files are
 * fetched. It then reads record by record, routing each by its two-letter prefix. A file reported
 * as corrupt or wrongly sized is deleted, and the whole session restarts from empty collections.
 * Download, Load and Save each raise their event only after finishing without throwing.
 */
using System;
using JVExceptions;
using JVDTLabLib;
using Caldavio.Code;

namespace Caldavio.RCOV
{
    public class RCOVClass
    {
        public delegate void DownloadedEventHandler(object sender, EventArgs e);
        public event DownloadedEventHandler Downloaded;

        public delegate void LoadedEventHandler(object sender, EventArgs e);
        public event LoadedEventHandler Loaded;

        public delegate void SavedEventHandler(object sender, EventArgs e);
        public event SavedEventHandler Saved;

        public const string DATA_CLASSIFICATION_ID = "RCVN";
        public const int OPTION = 2;

        private DateTime raceDate;
        /// <summary>
        /// This is the start of the JVOpen window. The dated constructor sets it seven days before
        /// raceDate, and the FromTime setter can change it before Download.
        /// </summary>
        private DateTime fromTime;
        /// <summary>
        /// fileCount, downloadFileCount and lastTime hold the figures of the last completed
        /// Download and keep their defaults until one finishes.
        /// </summary>
        private int fileCount;
        private int downloadFileCount;
        private DateTime lastTime;

        private UM.UMCollectionClass ums=new UM.UMCollectionClass();
        private KS.KSCollectionClass kss=new KS.KSCollectionClass();

        public RCOVClass()
        {
        }
        /// <summary>
        /// The collections are rebuilt with the date so that their Load and Save use that date's
        /// files. The parameterless constructor keeps undated collections and a MinValue fromTime.
        /// </summary>
        public RCOVClass(DateTime raceDate)
        {
            this.raceDate = raceDate;
            this.fromTime = raceDate.AddDays(-7);

            ums=new UM.UMCollectionClass(raceDate);
            kss=new KS.KSCollectionClass(raceDate);

        }
        public bool CheckDataFilesExist()
        {
            return CheckDataFilesExist(raceDate);
        }
        /// <summary>
        /// True only when both files exist; a missing UM or KS file alone makes it false.
        /// </summary>
        public static bool CheckDataFilesExist(DateTime raceDate)
        {
            string umFilePath = UM.UMCollectionClass.GetFilePath(raceDate);
            string ksFilePath = KS.KSCollectionClass.GetFilePath(raceDate);
            bool rst = true;
            if (System.IO.File.Exists(umFilePath) == false)
            {
                rst = false;
            }
            if (System.IO.File.Exists(ksFilePath) == false)
            {
                rst = false;
            }
            return rst;
        }
        /// <summary>
        /// UM loads before KS. If either throws, the later step and the Loaded event are skipped.
        /// </summary>
        public void Load()
        {
            ums.Load();
            kss.Load();

            if(Loaded!=null)
            {
                Loaded.Invoke(this, new EventArgs());
            }
        }
        public void Save()
        {
            ums.Save();
            kss.Save();

            if(Saved!=null)
            {
                Saved.Invoke(this, new EventArgs());
            }
        }
        private bool CheckTimeSpanToDownload()
        {
            bool rst = true;
            return rst;
        }
        public void Download()
        {
            if (CheckTimeSpanToDownload() == false)
            {
                string message = "指定されたレースは提供期間外です。" + "指定されたレース：" + raceDate.ToString("yyyy/MM/dd");
                throw new Exceptions.OutOfDownloadTimeSpanException(message);
            }

            // These are declared outside the retry loop so the values from the final pass reach
            // the fields afterwards. Until then, the local downloadFileCount hides the field of
            // the same name.
            int readFileCount;
            int downloadFileCount;
            string lastFileTimeStamp;
            bool retry;
            do
            {
                // Cleared on each pass, so a retry does not insert the records read before it again.
                ClearUM();
                ClearKS();
                retry = false;
                readFileCount = 0;
                downloadFileCount = 0;
                lastFileTimeStamp = "";
                // Each pass builds a new JVLinkClass and repeats JVInit and JVOpen. The finally
                // calls JVClose even when a read or a verification throws.
                JVLinkClass jv = new JVLinkClass();
                int rc = jv.JVInit("UNKNOWN");
                JVExceptionClass.VerifyReturnCode(JVExceptionClass.EnumerationMethodType.JVInit, rc);
                try
                {
                    // The 14-digit string runs from year to second. A race date at midnight gives
                    // the day one week earlier, ending in six zeros.
                    string fromTimeString = this.fromTime.ToString("yyyyMMddHHmmss");
                    rc = jv.JVOpen(DATA_CLASSIFICATION_ID, fromTimeString, OPTION, ref readFileCount, ref downloadFileCount, out lastFileTimeStamp);

                    JVExceptionClass.VerifyReturnCode(JVExceptionClass.EnumerationMethodType.JVOpen, rc);
                    // Polls every 500 ms. JVOpen has already filled readFileCount,
                    // downloadFileCount and lastFileTimeStamp through its ref and out arguments.
                    while (this.CheckDownloadStatus(jv, downloadFileCount) == false)
                    {
                        System.Threading.Thread.Sleep(500);
                    }

                    do
                    {
                        string data = "";
                        int bytesRead = 4173;
                        string oFileNameToDelete = "";
                        rc = jv.JVRead(out data, out bytesRead, out oFileNameToDelete);
                  
                        try
                        {
                            // VerifyReturnCode turns a failing rc into a typed exception. In the
                            // two file-error cases, the named file is deleted and the loop breaks
                            // with retry set, so the outer loop clears both collections and
                            // downloads again.
                            JVExceptionClass.VerifyReturnCode(JVExceptionClass.EnumerationMethodType.JVRead, rc);
                        }
                        catch (JVExceptions.Exception.JVRead.DownloadedFileDataInvalidException)
                        {
                            int rcTemp = jv.JVFiledelete(oFileNameToDelete);
                            JVExceptionClass.VerifyReturnCode(JVExceptionClass.EnumerationMethodType.JVFiledelete, rcTemp);

                            retry = true;
                            break;
                        }
                        catch (JVExceptions.Exception.JVRead.DownloadedFileSizeInvalidException)
                        {
                            int rcTemp = jv.JVFiledelete(oFileNameToDelete);
                            JVExceptionClass.VerifyReturnCode(JVExceptionClass.EnumerationMethodType.JVFiledelete, rcTemp);

                            retry = true;
                            break;
                        }
                        catch (JVExceptions.Exception.JVRead.FileDownloadingException) //ファイルがダウンロード中
                        { 
                            // The continue jumps to the while test, where rc is still the nonzero
                            // code, so the same read is tried again after 200 ms.
                            System.Threading.Thread.Sleep(200);
                            continue;
                        }
                        // A positive rc means data holds a record. A negative rc that
                        // VerifyReturnCode lets through matches neither branch, and the loop reads
                        // again.
                        if (rc > 0)
                        {
                            if (data.StartsWith(Code.RecordTypeIdClass.EnumerationRecordTypeId.UM.ToString()))
                            {
                                this.InsertUM(data);
                            }
                            else if (data.StartsWith(Code.RecordTypeIdClass.EnumerationRecordTypeId.KS.ToString()))
                            {
                                this.InsertKS(data);
                            }
                            else
                            {
                                // Records that are neither UM nor KS are handed to JVSkip instead
                                // of being stored.
                                jv.JVSkip();
                            }

                        }
                        else if (rc == 0)
                        {
                            // Zero ends the reading, and retry stays false, so the outer loop ends
                            // too.
                            break;
                        }
                    } while (rc != 0);
                }
                finally
                {
                    jv.JVClose();
                }
            } while (retry);

            // Reached only after a pass without retry. The timestamp string from the last JVOpen
            // becomes lastTime.
            this.fileCount = readFileCount;
            this.downloadFileCount = downloadFileCount;
            this.lastTime = DateTimeStringClass.ConvertToDateTime(lastFileTimeStamp);

            if(this.Downloaded!=null)
            {
                this.Downloaded.Invoke(this, new EventArgs());
            }
        }
        private void ClearUM()
        {
            ums.Clear();
        }
        private void ClearKS()
        {
            kss.Clear();
        }
        private void InsertUM(string record)
        {
            UM.UMClass um = new UM.UMClass(record);
            ums.Insert(um);
        }
        private void InsertKS(string record)
        {
            KS.KSClass ks = new KS.KSClass(record);
            kss.Insert(ks);
        }
        /// <summary>
        /// Checks the status code before comparing. With downloadFileCount 3, a status of 2 gives
        /// false and another 500 ms wait, 3 gives true, and a count of 0 returns true at once.
        /// </summary>
        private bool CheckDownloadStatus(JVLinkClass jv, int downloadFileCount)
        {
            bool rst = false;
            int status = jv.JVStatus();

            JVExceptionClass.VerifyReturnCode(JVExceptionClass.EnumerationMethodType.JVStatus, status);

            if (status >= downloadFileCount || downloadFileCount == 0)
            {
                rst = true;
            }
            return rst;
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
        public DateTime FromTime
        {
            get
            {
                return this.fromTime;
            }
            set
            {
                this.fromTime = value;
            }
        }
        public int Option
        {
            get
            {
                return OPTION;
            }
        }
        public int FileCount
        {
            get
            {
                return this.fileCount;
            }
        }
        public int DownloadFileCount
        {
            get
            {
                return this.downloadFileCount;
            }
        }
        public DateTime LastTime
        {
            get
            {
                return this.lastTime;
            }
        }
        public Caldavio.UM.UMCollectionClass UMs
        {
            get
            {
                return this.ums;
            }
            // Replacing a collection changes what Download, Load and Save act on, and Download
            // clears whichever collection is set when it runs.
            set
            {
                this.ums = value;
            }
        }
        public KS.KSCollectionClass KSs
        {
            get
            {
                return this.kss;
            }
            set
            {
                this.kss = value;
            }
        }
        //Exception
        public class Exceptions
        {
            /// <summary>
            /// Base of this class's own exceptions, derived from the ExceptionClass in
            /// JVExceptions, so one catch of it covers OutOfDownloadTimeSpanException.
            /// </summary>
            public class RCOVExceptions : JVExceptions.Exception.ExceptionClass
            {
                public RCOVExceptions()
                {
                }
                public RCOVExceptions(string message)
                    : base(message)
                {
                }
            }

            public class OutOfDownloadTimeSpanException:RCOVExceptions
            {
                public const string MESSAGE = "指定されたレースは提供期間外です。";
                public OutOfDownloadTimeSpanException():base(MESSAGE)
                {
                }
                public OutOfDownloadTimeSpanException(string message):base(message)
                {
                }
            }
        }
    }
}
