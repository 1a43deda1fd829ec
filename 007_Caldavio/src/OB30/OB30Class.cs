/*
 * Fetches the "0B30" real-time data for one race through a JVLink session, keeps the O1, O2, O4
 * and O5 objects built from its records, and looks up odds in them by ticket type and number
 * combination. Download checks that the current time falls within seven days from 08:00 on the
 * race date, resets the four objects and opens a session keyed by date, location, time, day and
 * race number. It reads until JVRead returns 0, replacing each object with the last record of its
 * type that carries the race date. If a read reports a bad file, the file is deleted and the
 * session restarts. Load and Save pass through to all four objects in the order O1, O2, O4, O5,
 * and CheckDataFilesExist requires all four files. Loaded, Saved and Downloaded are raised only
 * after their operation ends without an exception.
 */
using System;
using System.IO;

using JVLinkOperation.Extract;
using Caldavio.O1;
using Caldavio.O2;
using Caldavio.O4;
using Caldavio.O5;

using JVLinkOperation;

namespace Caldavio.OB30
{
	/// <summary>
	/// GetOdds finds something only after the four objects hold data, through Download, Load or the
	/// O1 to O5 setters.
	/// </summary>
	public class OB30Class
	{
		/// <summary>
		/// Data classification id sent to JVRTOpen together with the race key.
		/// </summary>
		public const string DATA_CLASSIFICATION_ID = "0B30";

		public class Exceptions
		{
			/// <summary>
			/// Common base for this class's exceptions, so callers can catch them apart from other
			/// ExceptionClass types.
			/// </summary>
			public class OB30Exceptions : JVExceptions.Exception.ExceptionClass
			{
				public OB30Exceptions()
				{
				}
				public OB30Exceptions( string message ) : base( message )
				{
				}
			}
			public class OutOfDownloadTimeSpanException : OB30Exceptions
			{
				/// <summary>
				/// Default text for the parameterless constructor; Download instead passes a
				/// message with the race date appended.
				/// </summary>
				public const string MESSAGE = "指定されたレースは提供期間外です。";

				public OutOfDownloadTimeSpanException() : base( MESSAGE )
				{

				}
				public OutOfDownloadTimeSpanException( string message ) : base( message )
				{

				}
			}
		}


		/// <summary>
		/// All five values go into the request key; the date, location and race number also build
		/// the O objects and their file paths.
		/// </summary>
		private DateTime raceDate;
		private RaceLocationContainer raceLocation;
		private int raceTime;
		private int raceDay;
		private int raceNumber;

		/// <summary>
		/// Created empty by the typed constructor and again at the start of Download; the
		/// parameterless constructor leaves them null, so GetOdds, Load and Save need the O1 to O5
		/// setters first.
		/// </summary>
		private O1Class o1;
		private O2Class o2;
		private O4Class o4;
		private O5Class o5;

        public event DownloadedEventHandler Downloaded;
        public event LoadedEventHandler Loaded;
        public event SavedEventHandler Saved;

        /// <summary>
        /// GetOdds looks up only BracketQuinella, Quinella, Exacta and Trio; every other value,
        /// None included, gives null.
        /// </summary>
        public enum EnumerationTicketType
        {
            None = 0,
            Win = 1,
            Place = 2,
            BracketQuinella = 3,
            Quinella = 4,
            Wide = 5,
            Exacta = 6,
            Trio = 7,
            Trifecta = 8,
        }

        public OB30Class()
        {

        }

        /// <summary>
        /// Setting the race properties later does not rebuild o1 to o5, so Load and Save keep the
        /// values given here until Download recreates them.
        /// </summary>
        public OB30Class(DateTime raceDate, RaceLocationContainer raceLocation, int raceTime, int raceDay, int raceNumber)
        {
            this.raceDate = raceDate;
            this.raceLocation = raceLocation;
            this.raceTime = raceTime;
            this.raceDay = raceDay;
            this.raceNumber = raceNumber;
            this.o1 = new O1Class(raceDate, this.raceLocation, raceNumber);
            this.o2 = new O2Class(raceDate, this.raceLocation, raceNumber);
            this.o4 = new O4Class(raceDate, this.raceLocation, raceNumber);
            this.o5 = new O5Class(raceDate, this.raceLocation, raceNumber);
        }

        #region // メイン処理（オブジェクト使用時）
        // メイン処理（オブジェクト使用時）

        public Caldavio.Code.Odds.OddsClass GetOdds(EnumerationTicketType ticketType, Caldavio.Code.NumberCombination.INumberCombination numberCombination)
        {
            // Picks the array for the ticket type, casts numberCombination to the class that type
            // needs and returns the Odds of the first entry with an equal NumberCombinationString;
            // no match or an unhandled type leaves null, so callers must check.
            Caldavio.Code.Odds.OddsClass odds = null;

            if (ticketType == Caldavio.OB30.OB30Class.EnumerationTicketType.BracketQuinella)
            {
                // A combination of another class throws InvalidCastException here; a null one
                // passes the cast but throws once the scan reads its string.
                Caldavio.Code.NumberCombination.NumberCombination2Class tempNumberCombination = (Caldavio.Code.NumberCombination.NumberCombination2Class)numberCombination;
                foreach (Caldavio.Code.Odds.BracketQuinellaOddsClass bracketQuinellaOdds in this.o1.BracketQuinellaOddsArray)
                {
                    // Matching is plain string equality, so whether two orderings of the same
                    // numbers match depends on how the combination class builds its string.
                    if (bracketQuinellaOdds.NumberCombination.NumberCombinationString == tempNumberCombination.NumberCombinationString)
                    {
                        odds = bracketQuinellaOdds.Odds;
                        break;
                    }
                }
            }
            else if (ticketType == Caldavio.OB30.OB30Class.EnumerationTicketType.Quinella)
            {
                Caldavio.Code.NumberCombination.NumberCombination2Class tempNumberCombination = (Caldavio.Code.NumberCombination.NumberCombination2Class)numberCombination;
                foreach (Caldavio.Code.Odds.QuinellaOddsClass quinellaOdds in this.o2.QuinellaOddsArray)
                {
                    if(quinellaOdds.NumberCombination.NumberCombinationString == tempNumberCombination.NumberCombinationString)
                    {
                        odds = quinellaOdds.Odds;
                        break;
                    }
                }
            }
            else if (ticketType == Caldavio.OB30.OB30Class.EnumerationTicketType.Exacta)
            {
                // Exacta also takes a two-number combination but reads o4.
                Caldavio.Code.NumberCombination.NumberCombination2Class tempNumberCombination = (Caldavio.Code.NumberCombination.NumberCombination2Class)numberCombination;
                foreach (Caldavio.Code.Odds.ExactaOddsClass exactaOdds in this.o4.ExactaOddsArray)
                {
                    if (exactaOdds.NumberCombination.NumberCombinationString == tempNumberCombination.NumberCombinationString)
                    {
                        odds = exactaOdds.Odds;
                        break;
                    }
                }
            }
            else if (ticketType == Caldavio.OB30.OB30Class.EnumerationTicketType.Trio)
            {
                // Trio is the only type here that needs a NumberCombination3Class; passing a
                // two-number combination throws InvalidCastException.
                Caldavio.Code.NumberCombination.NumberCombination3Class tempNumberCombination = (Caldavio.Code.NumberCombination.NumberCombination3Class)numberCombination;
                foreach (Caldavio.Code.Odds.TrioOddsClass trioOdds in this.o5.TrioOddsArray)
                {
                    if(trioOdds.NumberCombination.NumberCombinationString == tempNumberCombination.NumberCombinationString)
                    {
                        odds = trioOdds.Odds;
                        break;
                    }
                }
            }

            return odds;
        }

        #endregion

        #region // メイン処理（スタティック使用時）
        // メイン処理（スタティック使用時）

        public bool CheckDataFilesExist()
        {
            return CheckDataFilesExist(this.raceDate, this.raceLocation, this.raceNumber);
        }

        /// <summary>
        /// All four checks run even after one fails; the result is true only when every file
        /// exists.
        /// </summary>
        public static bool CheckDataFilesExist(DateTime raceDate, RaceLocationContainer raceLocation, int raceNumber)
        {
            string o1FilePath = Caldavio.O1.O1Class.GetFilePath(raceDate, raceLocation, raceNumber);
            string o2FilePath = Caldavio.O2.O2Class.GetFilePath(raceDate, raceLocation, raceNumber);
            string o4FilePath = Caldavio.O4.O4Class.GetFilePath(raceDate, raceLocation, raceNumber);
            string o5FilePath = Caldavio.O5.O5Class.GetFilePath(raceDate, raceLocation, raceNumber);
            bool retVal = true;

            if(File.Exists(o1FilePath) == false)
            {
                retVal = false;
            }
            if (File.Exists(o2FilePath) == false)
            {
                retVal = false;
            }
            if (File.Exists(o4FilePath) == false)
            {
                retVal = false;
            }
            if (File.Exists(o5FilePath) == false)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// releaseDateToLoad goes unchanged to each object in a fixed order; if one throws, the
        /// later objects keep their earlier state and Loaded is not raised.
        /// </summary>
        public void Load(DateTime releaseDateToLoad)
        {
            this.o1.Load(releaseDateToLoad);
            this.o2.Load(releaseDateToLoad);
            this.o4.Load(releaseDateToLoad);
            this.o5.Load(releaseDateToLoad);
            if(this.Loaded != null)
            {
                this.Loaded(this, new EventArgs());
            }
        }

        /// <summary>
        /// Saves in the same order; a failure stops the remaining saves and Saved is not raised.
        /// </summary>
        public void Save()
        {
            this.o1.Save();
            this.o2.Save();
            this.o4.Save();
            this.o5.Save();
            if(this.Saved != null)
            {
                this.Saved(this, new EventArgs());
            }
        }

        #endregion

        #region // ファイル操作

        /// <summary>
        /// Example: a race dated day D allows calls from D 08:00 up to, but not including, D+7
        /// 08:00, using local time from DateTime.Now.
        /// </summary>
        private bool CheckTimeSpanToDownload()
        {
            bool retVal = false;

            DateTime startBaseDateTime = new DateTime(this.raceDate.Year, this.raceDate.Month, this.raceDate.Day, 8, 0, 0);
            DateTime endBaseDateTime = startBaseDateTime.AddDays(7);

            if(DateTime.Now >= startBaseDateTime && DateTime.Now < endBaseDateTime)
            {
                retVal = true;
            }

            return retVal;
        }

        public void Download()
        {
            // Outside the window this throws before o1 to o5 are reset, so earlier data stays in
            // place.
            if(CheckTimeSpanToDownload() == false)
            {
                string message = "指定されたレースは提供期間外です。指定されたレース：" + this.raceDate.ToString("yyyy/MM/dd");
                throw new Exceptions.OutOfDownloadTimeSpanException(message);
            }

            // The reset runs once, before the retry loop, so after a retry the objects keep
            // records read in the failed pass unless the new pass replaces them.
            this.o1 = new O1Class(this.raceDate, this.raceLocation, this.raceNumber);
            this.o2 = new O2Class(this.raceDate, this.raceLocation, this.raceNumber);
            this.o4 = new O4Class(this.raceDate, this.raceLocation, this.raceNumber);
            this.o5 = new O5Class(this.raceDate, this.raceLocation, this.raceNumber);

            while(true)
            {
                // Each pass builds and initializes its own JVLink object; the finally below closes
                // it whether the pass ends by break, retry or exception.
                JVDTLabLib.JVLinkClass jvLink = new JVDTLabLib.JVLinkClass();
                bool retry = false;

                int iResult = jvLink.JVInit("UNKNOWN");
                JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVInit, iResult);

                try
                {
                    /*** ファイル取得開始処理 ***/
                    int raceLocationId = (int)this.raceLocation.RaceLocationEnumeration;
                    // Date as yyyyMMdd followed by location id, race time, race day and race
                    // number, two digits each: location 5, time 2, day 3 and race 11 append
                    // 05020311; a value above 99 gives three digits and lengthens the key.
                    string stRaceMonthDayLocationTimeDayNumber = string.Format("{0}{1}{2}{3}{4}{5}{6}",
                        this.raceDate.Year.ToString(), this.raceDate.Month.ToString("00"), this.raceDate.Day.ToString("00"),
                        raceLocationId.ToString("00"), this.raceTime.ToString("00"), this.raceDay.ToString("00"), this.raceNumber.ToString("00"));
                    // A failing open code throws from the verify call; JVClose still runs in the
                    // finally.
                    iResult = jvLink.JVRTOpen(DATA_CLASSIFICATION_ID, stRaceMonthDayLocationTimeDayNumber);
                    JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVRTOpen, iResult);

                    // Reads one record per call until JVRead returns 0; exceptions the verify call
                    // raises and no catch below takes leave Download.
                    do
                    {
                        /*** ダウンロードしたデータを読込み ***/
                        string stBuff = "";
                        int iByteSize = 83285;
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
                            // The file that read back bad is deleted, then the read loop ends with
                            // retry set; a failing delete throws instead of retrying.
                            int fileDeleteResult = jvLink.JVFiledelete(stPath);
                            JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVFiledelete, fileDeleteResult);
                            retry = true;
                            break;
                        }
                        catch (JVExceptions.Exception.JVRead.DownloadedFileSizeInvalidException)
                        {
                            // Same handling for a file whose size is reported bad.
                            int fileDeleteResult = jvLink.JVFiledelete(stPath);
                            JVExceptions.JVExceptionClass.VerifyReturnCode(JVExceptions.JVExceptionClass.EnumerationMethodType.JVFiledelete, fileDeleteResult);
                            retry = true;
                            break;
                        }
                        catch (JVExceptions.Exception.JVRead.FileDownloadingException)
                        {
                            // Wait 200 ms while the file is still downloading; continue goes to
                            // the do-while condition, which holds while iResult is nonzero, so
                            // JVRead is called again.
                            System.Threading.Thread.Sleep(200);
                            continue;
                        }

                        // Negative codes that pass the verify call match neither branch, and the
                        // loop reads on.
                        if (iResult > 0)
                        {
                            // Record type is matched by the start of the buffer against the enum
                            // name; records of other types are skipped.
                            if (stBuff.StartsWith(Code.RecordTypeIdClass.EnumerationRecordTypeId.O1.ToString()) == true)
                            {
                                // The eight characters at position 12 must equal raceDate as
                                // yyyyMMdd; only the date is checked, not the location or race
                                // number.
                                string recordRaceDate = ExtractOperation.Extract(stBuff, 12, 8);
                                if (this.raceDate.ToString("yyyyMMdd") == recordRaceDate)
                                {
                                    // Each O object holds one record, so a later matching record
                                    // of the same type replaces the earlier one.
                                    this.o1 = new O1Class(stBuff);
                                }
                            }
                            else if (stBuff.StartsWith(Code.RecordTypeIdClass.EnumerationRecordTypeId.O2.ToString()) == true)
                            {
                                string recordRaceDate = ExtractOperation.Extract(stBuff, 12, 8);
                                if (this.raceDate.ToString("yyyyMMdd") == recordRaceDate)
                                {
                                    this.o2 = new O2Class(stBuff);
                                }
                            }
                            else if (stBuff.StartsWith(Code.RecordTypeIdClass.EnumerationRecordTypeId.O4.ToString()) == true)
                            {
                                string recordRaceDate = ExtractOperation.Extract(stBuff, 12, 8);
                                if (this.raceDate.ToString("yyyyMMdd") == recordRaceDate)
                                {
                                    this.o4 = new O4Class(stBuff);
                                }
                            }
                            else if (stBuff.StartsWith(Code.RecordTypeIdClass.EnumerationRecordTypeId.O5.ToString()) == true)
                            {
                                string recordRaceDate = ExtractOperation.Extract(stBuff, 12, 8);
                                if (this.raceDate.ToString("yyyyMMdd") == recordRaceDate)
                                {
                                    this.o5 = new O5Class(stBuff);
                                }
                            }
                        }
                        else if (iResult == 0)
                        {
                            // End of data; with retry still false the outer loop ends as well.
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

                // A retry opens a whole new session and reads all data again.
                if (retry)
                {
                    continue;
                }
                break;
            }

            // Not raised when the window check, the open or any read throws.
            if (this.Downloaded != null)
            {
                this.Downloaded(this, new EventArgs());
            }
        }

        #endregion

        #region // プロパティ定義

        /// <summary>
        /// Setters only store the value; the next Download puts the new race values in its key, but
        /// o1 to o5 already held stay as they are until then.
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

        /// <summary>
        /// Assigning an object here changes what GetOdds and Save use; Download replaces it again.
        /// </summary>
        public Caldavio.O1.O1Class O1
        {
            get
            {
                return o1;
            }
            set
            {
                o1 = value;
            }
        }

        public Caldavio.O2.O2Class O2
        {
            get
            {
                return o2;
            }
            set
            {
                o2 = value;
            }
        }

        public Caldavio.O4.O4Class O4
        {
            get
            {
                return o4;
            }
            set
            {
                o4 = value;
            }
        }

        public Caldavio.O5.O5Class O5
        {
            get
            {
                return o5;
            }
            set
            {
                o5 = value;
            }
        }

        #endregion

        #region // デリゲート定義

        /// <summary>
        /// The three events share this shape and pass empty EventArgs; the data is read through the
        /// O1 to O5 properties.
        /// </summary>
        public delegate void DownloadedEventHandler(object sender, EventArgs e);

        public delegate void LoadedEventHandler(object sender, EventArgs e);

        public delegate void SavedEventHandler(object sender, EventArgs e);

        #endregion
    }
}
