/*
 * Downloads, holds, loads and saves the RA and SE race data for one race date. The date
 * constructor sets the search start to seven days before that date and creates one RADateClass and
 * one SEDateClass; Load, Save and Download all work through these two. Download clears both, opens
 * a JV-Link session for RACE data, waits for the download to finish, then reads records one by
 * one. RA and SE records for the requested date go to the two date classes, and others are
 * skipped. An invalid file is deleted and the whole session repeated; the final pass's counts and
 * timestamp are kept and Downloaded is raised.
 */
using System;
using System.IO;
using System.Threading;
using JVLinkOperation.Extract;
using Caldavio.Code;
using JVExceptions.Exception;
namespace Caldavio.RACE
{
    /// <summary>
    /// RACEテーブルのクラスです。
    /// </summary>
    public class RACEClass
    {
        /// <summary>直前に行われたダウンロード更新を受けるためのメソッドです。</summary>
        public delegate void DownloadedEventHandler(Object sender, System.EventArgs e);

        /// <summary>読み込み完了後に行われるメソッドです。</summary>
        public delegate void LoadedEventHandler(Object sender, System.EventArgs e);

        /// <summary>保存実施後に行われるメソッドです。</summary>
        public delegate void SavedEventHandler(Object sender, System.EventArgs e);

        /// <summary>
        /// Holds this table's exception types; OutOfDownloadTimeSpanException derives from
        /// RACEExceptions, which derives from ExceptionClass, so callers can catch at either level.
        /// </summary>
        public class Exceptions
        {
            /// <summary>
            /// RACEテーブルの例外処理クラスです。
            /// </summary>
            public class RACEExceptions : ExceptionClass
            {
                /// <summary>例外クラスを生成します。</summary>
                public RACEExceptions()
                {
                }

                /// <summary>メッセージ付きの例外クラスを生成します。</summary>
                /// <param name="message">メッセージ</param>
                public RACEExceptions(string message) : base(message)
                {
                }
            }
            
            /// <summary>
            /// 指定されたレースが提供期間外のときにスローされる例外クラスです。
            /// </summary>
            public class OutOfDownloadTimeSpanException : RACEExceptions
            {
                public const string MESSAGE = "指定されたレースは提供期間外です。";

                /// <summary>
                /// 指定されたレースが提供期間外のときにスローされる例外クラスです。
                /// </summary>
                public OutOfDownloadTimeSpanException() : base(MESSAGE)
                {
                }

                /// <summary>
                /// 指定されたレースが提供期間外のときにスローされる例外クラスです。
                /// </summary>
                /// <param name="message">メッセージ</param>
                public OutOfDownloadTimeSpanException(string message) : base(message)
                {
                }
            }
        }

        /// <summary>
        /// Passed to JVOpen as the data specification; OPTION is passed as its option argument and
        /// is also returned by the Option property.
        /// </summary>
        public const string DATA_CLASSIFICATION_ID = "RACE";
        public const int OPTION = 2;

        /// <summary>
        /// raceDate selects which records are kept; fromTime is the start timestamp sent to JVOpen.
        /// </summary>
        System.DateTime raceDate;
        System.DateTime fromTime;

        /// <summary>
        /// Set only when Download completes, from the outputs of the last JVOpen call.
        /// </summary>
        int fileCount;
        int downloadFileCount;
        System.DateTime lastTime;

        Caldavio.RA.RADateClass raDate;
        Caldavio.SE.SEDateClass seDate;

        /// <summary>
        /// ダウンロードによって変更が加わった時点で発生するイベントです。
        /// </summary>
        public event DownloadedEventHandler Downloaded;

        /// <summary>
        /// 読み込み完了後に発生するイベントです。
        /// </summary>
        public event LoadedEventHandler Loaded;

        /// <summary>
        /// 保存実施後に発生するイベントです。
        /// </summary>
        public event SavedEventHandler Saved;

        /// <summary>
        /// RACEテーブルのクラスを初期化します。
        /// </summary>
        public RACEClass()
        {
        }

        /// <summary>
        /// 日付指定でRACEテーブルのクラスを初期化します。
        /// </summary>
        /// <param name="raceDate">取得対象レース日</param>
        public RACEClass(System.DateTime raceDate)
        {
            this.raceDate = raceDate;
            // The time of day of raceDate carries over, and JVOpen receives the value formatted as
            // yyyyMMddHHmmss.
            this.fromTime = raceDate.AddDays(-7);

            // Only this constructor creates the two date classes; after the parameterless one they
            // stay null until RADate and SEDate are set, and Load, Save and Download would throw
            // NullReferenceException.
            raDate = new RA.RADateClass(raceDate);
            seDate = new SE.SEDateClass(raceDate);
        }

        /// <summary>
        /// ファイルが存在しているかを確認します。
        /// </summary>
        /// <returns>存在していればtrue</returns>
        public bool CheckDataFilesExist()
        {
            return CheckDataFilesExist(this.raceDate);
        }

        /// <summary>
        /// ファイルが存在しているかを確認します。
        /// </summary>
        /// <param name="raceDate">取得対象レース日</param>
        /// <returns>存在していればtrue</returns>
        public static bool CheckDataFilesExist(DateTime raceDate)
        {
            // Both paths come from the static GetFilePath helpers, so no instance is needed.
            string raFilePath = RA.RADateClass.GetFilePath(raceDate);
            string seFilePath = SE.SEDateClass.GetFilePath(raceDate);

            // True only when both files exist; if either one is missing the result is false.
            bool answer = true;
            if (System.IO.File.Exists(raFilePath) == false)
            {
                answer = false;
            }
            if (System.IO.File.Exists(seFilePath) == false)
            {
                answer = false;
            }

            return answer;
        }

        /// <summary>
        /// 読み込みを実施します。
        /// </summary>
        public void Load()
        {
            // RA loads before SE, and Loaded fires only after both return; an exception from
            // either skips the event.
            this.raDate.Load();
            this.seDate.Load();

            if (this.Loaded != null)
            {
                this.Loaded(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// 保存を実施します。
        /// </summary>
        public void Save()
        {
            // Same order as Load; Saved fires only if both saves return normally.
            this.raDate.Save();
            this.seDate.Save();

            if (this.Saved != null)
            {
                this.Saved(this, new System.EventArgs());
            }
        }

        private bool CheckTimeSpanToDownload()
        {
            bool answer = true;
            return answer;
        }

        /// <summary>
        /// ダウンロードを実施します。
        /// </summary>
        public void Download()
        {
            if (CheckTimeSpanToDownload() == false)
            {
                string exceptionMessage = "指定されたレースは提供期間外です。指定されたレース：" + this.raceDate.ToString("yyyy/MM/dd");
                throw new Exceptions.OutOfDownloadTimeSpanException(exceptionMessage);
            }

            int returncode;
            int pReadCount;
            int pDownloadCount;
            string pLastTimestamp;
            bool retryDownload;

            // Both tables are emptied once, before the retry loop, not at the start of each
            // attempt.
            ClearRA();
            ClearSE();

            do
            {
                retryDownload = false;
                pReadCount = 0;
                pDownloadCount = 0;
                pLastTimestamp = "";

                // Each attempt uses a new JV-Link object, initialized and checked before JVOpen;
                // once inside the try, finally runs JVClose even when a read throws or a retry
                // breaks out.
                JVDTLabLib.JVLinkClass jvLink = new JVDTLabLib.JVLinkClass();
                returncode = jvLink.JVInit("UNKNOWN");
                JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVInit, returncode);

                try
                {
                    string fromTimeString = this.fromTime.ToString("yyyyMMddHHmmss");
                    // Fills pReadCount and pDownloadCount; the download count drives the wait loop
                    // below.
                    returncode = jvLink.JVOpen(DATA_CLASSIFICATION_ID, fromTimeString, OPTION, ref pReadCount, ref pDownloadCount, out pLastTimestamp);
                    JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVOpen, returncode);

                    /* ダウンロードが完了するまでループ*/
                    while (CheckDownloadStatus(jvLink, pDownloadCount) == false)
                    {
                        // Polls every 500 ms until CheckDownloadStatus reports that the download
                        // count has been reached.
                        Thread.Sleep(500);
                    }
                    do
                    {
                        string buff = "";
                        int size = 4173;
                        string filename = "";

                        returncode = jvLink.JVRead(out buff, out size, out filename);
                        try
                        {
                            JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVRead, returncode);
                        }
                        catch (JVExceptions.Exception.JVRead.DownloadedFileDataInvalidException)
                        {
                            // For invalid data or invalid size the file is deleted and
                            // retryDownload set; break leaves the read loop, finally closes the
                            // session, and the outer loop opens a new one.
                            int deleteReturncode = jvLink.JVFiledelete(filename);
                            JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVFiledelete, deleteReturncode);
                            retryDownload = true;
                            break;
                        }
                        catch (JVExceptions.Exception.JVRead.DownloadedFileSizeInvalidException)
                        {
                            int deleteReturncode = jvLink.JVFiledelete(filename);
                            JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVFiledelete, deleteReturncode);
                            retryDownload = true;
                            break;
                        }
                        catch (JVExceptions.Exception.JVRead.FileDownloadingException)
                        {
                            // While a file is still downloading, wait 200 ms; continue jumps to
                            // the while condition, which sees the non-zero returncode and calls
                            // JVRead again.
                            Thread.Sleep(200);
                            continue;
                        }

                        // A positive return code means buff holds a record; its type is compared
                        // with the enum member names, whose ToString gives "RA" and "SE".
                        if (returncode > 0)
                        {
                            if (buff.StartsWith(RecordTypeIdClass.EnumerationRecordTypeId.RA.ToString()))
                            {
                                // Bytes 12 to 19, the slice RAClass parses as the race date, are
                                // compared with raceDate as yyyyMMdd; records for other days in
                                // the seven-day window are dropped.
                                string recordRaceDate = ExtractOperation.Extract(buff, 12, 8);
                                if (!this.raceDate.ToString("yyyyMMdd").Equals(recordRaceDate))
                                {
                                    // continue goes to the loop condition, which stays true for a
                                    // positive code, so the next record is read.
                                    continue;
                                }
                                InsertRA(buff);
                            }
                            else if (buff.StartsWith(RecordTypeIdClass.EnumerationRecordTypeId.SE.ToString()))
                            {
                                // SE records are filtered on the same 8-byte slice as RA records.
                                string recordRaceDate = ExtractOperation.Extract(buff, 12, 8);
                                if (!this.raceDate.ToString("yyyyMMdd").Equals(recordRaceDate))
                                {
                                    continue;
                                }
                                InsertSE(buff);
                            }
                            else
                            {
                                jvLink.JVSkip();
                            }
                        }
                        else if (returncode == -1)
                        {
                            // -1 also only loops back to the next JVRead.
                            continue;
                        }
                        else if (returncode == 0)
                        {
                            // 0 ends reading for this session; the outer loop then ends unless a
                            // retry was requested.
                            break;
                        }
                    } while (returncode != 0);
                }
                finally
                {
                    jvLink.JVClose();
                }
            } while (retryDownload);

            // Taken from the last attempt only, because each retry resets these before its JVOpen.
            this.fileCount = pReadCount;
            this.downloadFileCount = pDownloadCount;
            // pLastTimestamp comes from JVOpen as a string and is converted here by
            // DateTimeStringClass.
            this.lastTime = DateTimeStringClass.ConvertToDateTime(pLastTimestamp);

            if (this.Downloaded != null)
            {
                this.Downloaded(this, new System.EventArgs());
            }
        }

        private void InsertRA(string record)
        {
            // Parsing happens here, so a malformed RA record throws out of Download, passing
            // through the finally that closes the session.
            Caldavio.RA.RAClass ra = new Caldavio.RA.RAClass(record);
            this.RADate.Insert(ra);
        }

        private void ClearRA()
        {
            this.RADate.Clear();
        }

        private void ClearSE()
        {
            this.SEDate.Clear();
        }

        

        /// <summary>
        /// RAテーブルを追加します。
        /// </summary>
        /// <param name="ra"></param>
        [Obsolete("old methods.", true)]
        private void InsertRA(RA.RAClass ra)
        {
            this.RADate.RaceDate = ra.RaceDate;

            int targetRaLocationIndex = -1;
            for (int i = 0; i < this.RADate.RaLocations.Length; i++)
            {
                if (this.RADate.RaLocations[i] == null)
                {
                    if (targetRaLocationIndex == -1)
                    {
                        targetRaLocationIndex = i;
                    }
                }
                else if (this.RADate.RaLocations[i].RaceLocation.RaceLocationEnumeration == ra.RaceLocationCode.RaceLocationEnumeration)
                {
                    targetRaLocationIndex = i;
                }
            }

            if (this.RADate.RaLocations[targetRaLocationIndex] == null)
            {
                this.RADate.RaLocations[targetRaLocationIndex] = new RA.RALocationClass(ra.RaceDate, ra.RaceLocationCode, ra.RaceTime, ra.RaceDay);
            }
            this.RADate.RaLocations[targetRaLocationIndex].Insert(ra);
        }

        private void InsertSE(string record)
        {
            Caldavio.SE.SEClass se = new Caldavio.SE.SEClass(record);
            this.SEDate.Insert(se);
        }

        /// <summary>
        /// SEテーブルを追加します。
        /// </summary>
        /// <param name="se"></param>
        [Obsolete("old methods.", true)]
        private void InsertSE(SE.SEClass se)
        {
            this.SEDate.RaceDate = se.RaceDate;

            int targetSeLocationIndex = -1;
            for (int i = 0; i < this.SEDate.SELocations.Length; i++)
            {
                if (this.SEDate.SELocations[i] == null)
                {
                    if (targetSeLocationIndex == -1)
                    {
                        targetSeLocationIndex = i;
                    }
                }
                else if (this.SEDate.SELocations[i].RaceLocation.RaceLocationEnumeration == se.RaceLocationCode.RaceLocationEnumeration)
                {
                    targetSeLocationIndex = i;
                }
            }

            if (this.SEDate.SELocations[targetSeLocationIndex] == null)
            {
                this.SEDate.SELocations[targetSeLocationIndex] = new SE.SELocationClass(se.RaceDate, se.RaceLocationCode);
            }
            this.SEDate.SELocations[targetSeLocationIndex].Insert(se);
        }

        private bool CheckDownloadStatus(JVDTLabLib.JVLinkClass jv, int downloadFileCount)
        {
            bool answer = false;

            int returncode = jv.JVStatus();
            JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVStatus, returncode);

            // Example: with 3 files to download, a status of 2 keeps waiting and 3 ends the wait;
            // a count of 0 ends it at once.
            if (returncode >= downloadFileCount || downloadFileCount == 0) //ダウンロードが完了したかどうかはこれで確認
            {
                answer = true;
            }

            return answer;
        }

        #region オプションを設定するプロパティ
        /// <summary>
        /// 日付を指定します。
        /// </summary>
        public System.DateTime RaceDate
        {
            // Changing RaceDate after construction changes the record filter in Download and the
            // file check, but not fromTime or the date classes the constructor built.
            get { return this.raceDate; }
            set { this.raceDate = value; }
        }

        /// <summary>
        /// 検索する日付の開始時刻を入力します。時刻は含みません。
        /// </summary>
        public System.DateTime FromTime
        {
            // Read only by Download; changing it moves the search start sent to JVOpen.
            get { return this.fromTime; }
            set { this.fromTime = value; }
        }

        /// <summary>
        /// 検索オプション
        /// </summary>
        public int Option
        {
            get { return RACEClass.OPTION; }
        }
        #endregion

        #region プロパティ動的部分
        /// <summary>
        /// ダウンロードしたファイル数を返します。
        /// </summary>
        public int FileCount
        {
            // Zero until a Download completes.
            get { return this.fileCount; }
        }
        /// <summary>
        /// まだダウンロード済みでないファイルの数を返します。
        /// </summary>
        public int DownloadFileCount
        {
            get { return this.downloadFileCount; }
        }
        /// <summary>
        /// 最後にダウンロードしたファイルのタイムスタンプを返します。
        /// </summary>
        public System.DateTime LastTime
        {
            get { return this.lastTime; }
        }

        #endregion

        #region RAテーブルへのプロパティ
        /// <summary>
        /// RAテーブルを返します。
        /// </summary>
        public Caldavio.RA.RADateClass RADate
        {
            get { return this.raDate; }
            set { this.raDate = value; }
        }
        #endregion

        #region SEテーブルへのプロパティ
        /// <summary>
        /// SEテーブルを返します。
        /// </summary>
        public Caldavio.SE.SEDateClass SEDate
        {
            get { return this.seDate; }
            set { this.seDate = value; }
        }
        #endregion
    }
}
