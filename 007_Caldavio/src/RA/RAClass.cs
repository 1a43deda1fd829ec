/*
 * Parses one fixed-layout RA record string into typed fields and exposes them as get/set
 * properties. The record constructor stores the raw text and calls SetValuesFromRecord. That
 * method re-encodes the text as Shift-JIS bytes, reads each field by byte start and length through
 * ExtractOperation, converts digits with Convert and wraps codes in the Code classes. While
 * parsing it also derives the two race-condition display values and scales the prize, lap and
 * Halon fields. Nothing is re-parsed after construction: setters replace single fields, and the
 * parameterless constructor leaves every field at its default.
 */
using System;
using System.Text;
using JVLinkOperation.Extract;
using Caldavio.Code;
using JVLinkOperation;

namespace Caldavio.RA
{
    /// <summary>
    /// RAテーブルのレースごとのデータを取り扱うクラスです。
    /// </summary>
    public class RAClass
    {
        /// <summary>
        /// These fields are filled only by SetValuesFromRecord or the property setters; after the
        /// parameterless constructor, strings and code objects are null, numbers are zero and dates
        /// are DateTime.MinValue.
        /// </summary>
        RecordTypeIdClass recordTypeId;
        string dataClassification;
        DateTime createdDate;
        DateTime raceDate;
        RaceLocationContainer raceLocationCode;
        int raceTime;
        int raceDay;
        int raceNumber;
        DayOfWeekClass dayOfWeek;
        int stakesNumber;
        string raceMainTitle;
        string raceSubTitle;
        string raceTitleInParenthesis;
        string raceMainTitleEuropeExpression;
        string raceSubTitleEuropeExpression;
        string raceTitleEuropeExpressionInParenthesis;
        string raceTitleAbbreviation10;
        string raceTitleAbbreviation6;
        string raceTitleAbbreviation3;
        string raceTitleClassification;
        int highStakesTime;
        string gradeCode;
        string gradeCodeBeforeChange;
        string raceClassificationCode;
        string raceMarkCode;
        string highStakesClassificationCode;
        RaceConditionClass raceConditionCode2;
        RaceConditionClass raceConditionCode3;
        RaceConditionClass raceConditionCode4;
        RaceConditionClass raceConditionCode5;
        /// <summary>
        /// Read from byte 635, after the four age-specific codes; it is the fallback for
        /// raceConditionCodeForShowShort when those four are all zero.
        /// </summary>
        RaceConditionClass raceConditionCodeYoungest;
        /// <summary>
        /// Refers to one of the five condition objects above, not to a copy of it; stays null when
        /// every condition code in the record is zero.
        /// </summary>
        RaceConditionClass raceConditionCodeForShowShort;
        /// <summary>
        /// Built only from the non-zero age codes; parsing starts it as an empty string, so a
        /// record with all zero codes gives "" rather than null.
        /// </summary>
        string raceConditionCodeForShowFull;
        string raceConditionTitle;
        int distance;
        int distanceBeforeChange;
        TrackClass trackCode;
        string trackCodeBeforeChange;
        string courseClassification;
        string courseClassificationBeforeChange;
        /// <summary>
        /// The array sizes decide how many 8-byte slots each loop reads: 7, 5, 5 and 3 slots cover
        /// bytes 714 through 873 exactly. Each loop's start offset is fixed, so a larger array
        /// would read into the next field's bytes.
        /// </summary>
        long[] mainPrizes = new long[7];
        long[] mainPrizesBeforeChange = new long[5];
        long[] additionalPrizes = new long[5];
        long[] additionalPrizesBeforeChange = new long[3];
        DateTime postTime;
        DateTime postTimeBeforeChange;
        int registeredHorseCount;
        int startedHorseCount;
        int runCompletelyHorseCount;
        WeatherClass weatherCode;
        RidingGroundStatusClass turfRidingGroundStatusCode;
        RidingGroundStatusClass dirtRidingGroundStatusCode;
        /// <summary>
        /// 25 slots of 3 bytes, read from 891 through 965, so the obstacle mile time starts at 966.
        /// </summary>
        double[] lapTimes = new double[25];
        string obstacleMileTime;         // 障害マイルタイム
        double pre3Halon;
        double pre4Halon;
        double post3Halon;
        double post4Halon;
        /// <summary>
        /// Filled in loop order during parsing; after the parameterless constructor all four slots
        /// are null.
        /// </summary>
        CornerRankingClass[] cornerRankings = new CornerRankingClass[4];
        string recordUpdateClassification;
        /// <summary>
        /// Raw record text as given to the constructor; it stays as it was even if properties are
        /// changed later.
        /// </summary>
        string record;

        /// <summary>
        /// RAテーブルのレースごとのデータを取り扱うクラスのコンストラクタです。
        /// </summary>
        public RAClass()
        {
        }

        /// <summary>
        /// RAクラスの新しいインスタンスを初期化し、RAテーブルのレースごとのデータを取り扱うクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="record">RAテーブルのレコード文字列</param>
        public RAClass(string record)
        {
            // The raw text is stored first; parsing then fills every other field from the same
            // string, and any conversion error there leaves this constructor as an exception.
            this.record = record;
            SetValuesFromRecord(record);
        }

        private void SetValuesFromRecord(string record)
        {
            // Offsets count Shift-JIS bytes, not .NET chars, so a two-byte Japanese character
            // takes two positions; the 20-byte field for the 10-character abbreviation holds ten
            // such characters.
            byte[] recordByte = System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(record);
            ExtractOperation e = new ExtractOperation(recordByte);

            //レースコードの取得（キーとなる項目）
            this.recordTypeId = new RecordTypeIdClass(e.Extract(1, 2));
            this.dataClassification = e.Extract(3, 1);
            int createdYear = Convert.ToInt32(e.Extract(4, 4));
            int createdMonth = Convert.ToInt32(e.Extract(8, 2));
            int createdDay = Convert.ToInt32(e.Extract(10, 2));
            // Date only, time of day midnight, built from bytes 4 to 11 as four year digits, two
            // month digits and two day digits.
            this.createdDate = new DateTime(createdYear, createdMonth, createdDay);

            int raceYear = Convert.ToInt32(e.Extract(12, 4));
            int raceMonth = Convert.ToInt32(e.Extract(16, 2));
            int raceDayOfMonth = Convert.ToInt32(e.Extract(18, 2));
            // Bytes 12 to 19 hold the race date; Download in RACEClass compares this same 8-byte
            // slice with the requested date before it constructs an RAClass.
            this.raceDate = new DateTime(raceYear, raceMonth, raceDayOfMonth);
            int raceLocationCode = Convert.ToInt32(e.Extract(20, 2));
            this.raceLocationCode = new RaceLocationContainer(raceLocationCode);
            this.raceTime = Convert.ToInt32(e.Extract(22, 2));
            this.raceDay = Convert.ToInt32(e.Extract(24, 2));
            this.raceNumber = Convert.ToInt32(e.Extract(26, 2));
            // The single digit is handed to DayOfWeekClass, which holds the mapping to a weekday.
            int dayOfWeekCode = Convert.ToInt32(e.Extract(28, 1));
            this.dayOfWeek = new DayOfWeekClass(dayOfWeekCode);
            // Four digits at 29 to 32; the race name block starts right after, at 33.
            this.stakesNumber = Convert.ToInt32(e.Extract(29, 4));

            //レース名
            //本題・副題・括弧内の取得（※使うことなるかも）
            this.raceMainTitle = e.Extract(33, 60);
            this.raceSubTitle = e.Extract(93, 60);
            this.raceTitleInParenthesis = e.Extract(153, 60);
            //欧字名の取得（※使うことなるかも）
            this.raceMainTitleEuropeExpression = e.Extract(213, 120);
            // The European-letter forms take 120 bytes each, twice the 60 of the Japanese names,
            // together covering 213 through 572.
            this.raceSubTitleEuropeExpression = e.Extract(333, 120);
            this.raceTitleEuropeExpressionInParenthesis = e.Extract(453, 120);
            //略称10文字の取得（※使うことなるかも）
            this.raceTitleAbbreviation10 = e.Extract(573, 20);
            //略称6文字の取得（※使うことなるかも）
            this.raceTitleAbbreviation6 = e.Extract(593, 12);
            //略称3文字の取得（※使うことなるかも）
            this.raceTitleAbbreviation3 = e.Extract(605, 6);
            //競走名区分
            this.raceTitleClassification = e.Extract(611, 1);

            //重賞回次
            this.highStakesTime = Convert.ToInt32(e.Extract(612, 3));
            //グレードコードの取得
            this.gradeCode = e.Extract(615, 1);
            //変更前グレードコードの取得
            this.gradeCodeBeforeChange = e.Extract(616, 1);
            //競走種別コードの取得
            this.raceClassificationCode = e.Extract(617, 2);
            //競走記号コードの取得
            this.raceMarkCode = e.Extract(619, 3);
            //重量種別コードの取得
            this.highStakesClassificationCode = e.Extract(622, 1);

            //競走条件の表示用文字列
            this.raceConditionCodeForShowFull = "";

            //競走条件コードの初期化
            this.raceConditionCodeYoungest = new RaceConditionClass(Convert.ToInt32(e.Extract(635, 3)));
            // The youngest code is applied first so that any non-zero age code read below can
            // override it; the order of these blocks decides which code becomes the short value.
            if (this.raceConditionCodeYoungest.RaceConditionInt != 0)
            {
                this.raceConditionCodeForShowShort = this.raceConditionCodeYoungest;
            }
            //競走条件コードに格納
            //2歳条件コードの取得
            this.raceConditionCode2 = new RaceConditionClass(Convert.ToInt32(e.Extract(623, 3)));
            // Each block with a non-zero code overwrites the short value, so the last non-zero
            // code in the order 2, 3, 4, 5 wins. Example: code2 zero, code3 and code5 non-zero
            // gives short = raceConditionCode5 and full = " 3歳" + code3 name + " 5歳以上" + code5
            // name.
            if (this.raceConditionCode2.RaceConditionInt != 0)
            {
                this.raceConditionCodeForShowShort = this.raceConditionCode2;
                // Every appended piece begins with a space, so a non-empty full string always
                // starts with a space; the youngest code is never appended.
                this.raceConditionCodeForShowFull = this.raceConditionCodeForShowFull + " 2歳：" + this.raceConditionCode2.RaceConditionName;
            }
            // Bytes 623 to 634 hold the four age codes in the order 2, 3, 4, 5, three digits each,
            // directly before the youngest code at 635.
            this.raceConditionCode3 = new RaceConditionClass(Convert.ToInt32(e.Extract(626, 3)));
            if (this.raceConditionCode3.RaceConditionInt != 0)
            {
                this.raceConditionCodeForShowShort = this.raceConditionCode3;
                this.raceConditionCodeForShowFull = this.raceConditionCodeForShowFull + " 3歳" + this.raceConditionCode3.RaceConditionName;
            }
            this.raceConditionCode4 = new RaceConditionClass(Convert.ToInt32(e.Extract(629, 3)));
            if (this.raceConditionCode4.RaceConditionInt != 0)
            {
                this.raceConditionCodeForShowShort = this.raceConditionCode4;
                this.raceConditionCodeForShowFull = this.raceConditionCodeForShowFull + " 4歳" + this.raceConditionCode4.RaceConditionName;
            }
            this.raceConditionCode5 = new RaceConditionClass(Convert.ToInt32(e.Extract(632, 3)));
            // This is the last block, so a non-zero code5 is the final short value whatever the
            // other codes hold.
            if (this.raceConditionCode5.RaceConditionInt != 0)
            {
                this.raceConditionCodeForShowShort = this.raceConditionCode5;
                this.raceConditionCodeForShowFull = this.raceConditionCodeForShowFull + " 5歳以上" + this.raceConditionCode5.RaceConditionName;
            }
            //競走条件名称の取得
            this.raceConditionTitle = e.Extract(638, 60);

            //距離の取得
            this.distance = Convert.ToInt32(e.Extract(698, 4));
            //距離変更前の取得
            this.distanceBeforeChange = Convert.ToInt32(e.Extract(702, 4));

            //トラックコードの取得
            this.trackCode = new TrackClass(Convert.ToInt32(e.Extract(706, 2)));
            //変更前トラックコードの取得
            this.trackCodeBeforeChange = e.Extract(708, 2);

            //コース区分の取得
            this.courseClassification = e.Extract(710, 2);
            //変更前コース区分の取得
            this.courseClassificationBeforeChange = e.Extract(712, 2);

            //本賞金の取得
            for (int i = 0; i < mainPrizes.Length; i++)
            {
                // Each prize is 8 digits scaled by 100; e.g. "00001500" gives 1500 × 100 = 150000.
                // Eight digits times 100 stays below 10^10, well within long.
                mainPrizes[i] = Convert.ToInt64(e.Extract(714 + (8 * i), 8)) * 100;
            }

            //変更前本賞金の取得
            for (int i = 0; i < mainPrizesBeforeChange.Length; i++)
            {
                // Five before-change slots, read from 770 through 809.
                mainPrizesBeforeChange[i] = Convert.ToInt64(e.Extract(770 + (8 * i), 8)) * 100;
            }

            //付加賞金の取得
            for (int i = 0; i < additionalPrizes.Length; i++)
            {
                // Five slots, read from 810 through 849.
                additionalPrizes[i] = Convert.ToInt64(e.Extract(810 + (8 * i), 8)) * 100;
            }

            //変更前付加賞金の取得
            for (int i = 0; i < additionalPrizesBeforeChange.Length; i++)
            {
                // Three slots, read from 850 through 873, ending just before the post time at 874.
                additionalPrizesBeforeChange[i] = Convert.ToInt64(e.Extract(850 + (8 * i), 8)) * 100;
            }

            //発走時刻
            int postHour = Convert.ToInt32(e.Extract(874, 2));
            int postMinute = Convert.ToInt32(e.Extract(876, 2));
            // Reuses the race date parts parsed above, so the post time always falls on the race
            // day; an hour of 24 or a minute of 60 makes the DateTime constructor throw.
            this.postTime = new DateTime(raceYear, raceMonth, raceDayOfMonth, postHour, postMinute, 0);

            //発走時刻変更前
            int postHourBeforeChanged = Convert.ToInt32(e.Extract(878, 2));
            int postMinuteBeforeChanged = Convert.ToInt32(e.Extract(880, 2));
            // Digits 0000 give midnight of the race day; this field has no separate empty state.
            this.postTimeBeforeChange = new DateTime(raceYear, raceMonth, raceDayOfMonth, postHourBeforeChanged, postMinuteBeforeChanged, 0);

            //登録頭数を取得
            this.registeredHorseCount = Convert.ToInt32(e.Extract(882, 2));

            //出走頭数を取得
            this.startedHorseCount = Convert.ToInt32(e.Extract(884, 2));

            //完走頭数を取得
            this.runCompletelyHorseCount = Convert.ToInt32(e.Extract(886, 2));

            //天候コードを取得
            this.weatherCode = new WeatherClass(Convert.ToInt32(e.Extract(888, 1)));

            //芝馬場状態コードを取得
            this.turfRidingGroundStatusCode = new RidingGroundStatusClass(Convert.ToInt32(e.Extract(889, 1)));

            //ダート馬場状態コードを取得
            this.dirtRidingGroundStatusCode = new RidingGroundStatusClass(Convert.ToInt32(e.Extract(890, 1)));

            //ラップタイムを取得
            for (int i = 0; i < this.lapTimes.Length; i++)
            {
                // Each lap is 3 digits in tenths: "123" gives 123 / 10 = 12.3.
                lapTimes[i] = Convert.ToDouble(e.Extract(891 + (3 * i), 3)) / 10;
            }

            //障害マイルタイムを取得
            this.obstacleMileTime = e.Extract(966, 4);

            //前3ハロンタイムを取得
            pre3Halon = Convert.ToDouble(e.Extract(970, 3)) * 0.1;
            //前4ハロンタイムを取得
            pre4Halon = Convert.ToDouble(e.Extract(973, 3)) * 0.1;
            //後3ハロンタイムを取得
            post3Halon = Convert.ToDouble(e.Extract(976, 3)) * 0.1;
            //後4ハロンタイムを取得
            post4Halon = Convert.ToDouble(e.Extract(979, 3)) * 0.1;

            //コーナー通過順位４コーナー分を取得
            int corner;
            // These locals are reused on every pass, but each pass creates a new
            // CornerRankingClass, so the four slots never share an object.
            int roundCount;
            string ranking;
            CornerRankingClass cornerRanking;
            // Four corner blocks of 72 bytes each, starting at 982, 1054, 1126 and 1198. Each
            // block holds a 1-byte corner, a 1-byte lap count and 70 bytes of rankings. The last
            // block ends at 1269, just before the update flag.
            for (int i = 0; i < cornerRankings.Length; i++)
            {
                // The corner and lap count must each be a single digit or Convert throws; the
                // 70-byte ranking text is passed on unchanged.
                corner = Convert.ToInt32(e.Extract(982 + (72 * i), 1));
                roundCount = Convert.ToInt32(e.Extract(983 + (72 * i), 1));
                ranking = e.Extract(984 + (72 * i), 70);
                cornerRanking = new CornerRankingClass(corner, roundCount, ranking);
                // Slot i follows record order, not the corner number read above.
                this.cornerRankings[i] = cornerRanking;
            }

            //レコード更新区分を取得
            this.recordUpdateClassification = e.Extract(1270, 1);
        }

        #region RAテーブルのプロパティ
        #region プロパティ静的部分
        /// <summary>
        /// レコード種別IDを参照します。
        /// </summary>
        public RecordTypeIdClass RecordTypeId
        {
            // Like every setter in this class, this replaces only its own field; the stored Record
            // string and the derived condition values are not updated.
            get { return this.recordTypeId; }
            set { this.recordTypeId = value; }
        }

        /// <summary>
        /// データ区分を参照します。
        /// </summary>
        public string DataClassification
        {
            get { return this.dataClassification; }
            set { this.dataClassification = value; }
        }

        /// <summary>
        /// データ作成年月日を参照します。
        /// </summary>
        public DateTime CreatedDate
        {
            get { return this.createdDate; }
            set { this.createdDate = value; }
        }

        /// <summary>
        /// 開催日を参照します。
        /// </summary>
        public DateTime RaceDate
        {
            get { return this.raceDate; }
            set { this.raceDate = value; }
        }

        /// <summary>
        /// 競馬場コードを参照します。
        /// </summary>
        public RaceLocationContainer RaceLocationCode
        {
            get { return this.raceLocationCode; }
            set { this.raceLocationCode = value; }
        }

        /// <summary>
        /// 開催回次を参照します。
        /// </summary>
        public int RaceTime
        {
            get { return this.raceTime; }
            set { this.raceTime = value; }
        }

        /// <summary>
        /// 開催日次を参照します。
        /// </summary>
        public int RaceDay
        {
            get { return this.raceDay; }
            set { this.raceDay = value; }
        }

        /// <summary>
        /// レース番号を参照します。
        /// </summary>
        public int RaceNumber
        {
            get { return this.raceNumber; }
            set { this.raceNumber = value; }
        }

        /// <summary>
        /// 曜日コードを参照します。
        /// </summary>
        public DayOfWeekClass DayOfWeek
        {
            get { return this.dayOfWeek; }
            set { this.dayOfWeek = value; }
        }

        /// <summary>
        /// 特別競走番号を参照します。
        /// </summary>
        public int StakesNumber
        {
            get { return this.stakesNumber; }
            set { this.stakesNumber = value; }
        }

        /// <summary>
        /// レース名を参照します。
        /// </summary>
        public string RaceMainTitle
        {
            get { return this.raceMainTitle; }
            set { this.raceMainTitle = value; }
        }

        /// <summary>
        /// 副題を参照します。
        /// </summary>
        public string RaceSubTitle
        {
            get { return this.raceSubTitle; }
            set { this.raceSubTitle = value; }
        }

        /// <summary>
        /// レース名（括弧内）を参照します。
        /// </summary>
        public string RaceTitleInParenthesis
        {
            get { return this.raceTitleInParenthesis; }
            set { this.raceTitleInParenthesis = value; }
        }

        /// <summary>
        /// 欧字レース名を参照します。
        /// </summary>
        public string RaceMainTitleEuropeExpression
        {
            get { return this.raceMainTitleEuropeExpression; }
            set { this.raceMainTitleEuropeExpression = value; }
        }

        /// <summary>
        /// 欧字副題を参照します。
        /// </summary>
        public string RaceSubTitleEuropeExpression
        {
            get { return this.raceSubTitleEuropeExpression; }
            set { this.raceSubTitleEuropeExpression = value; }
        }

        /// <summary>
        /// 欧字レース名（括弧内）を参照します。
        /// </summary>
        public string RaceTitleEuropeExpressionInParenthesis
        {
            get { return this.raceTitleEuropeExpressionInParenthesis; }
            set { this.raceTitleEuropeExpressionInParenthesis = value; }
        }

        /// <summary>
        /// レース名略称10文字を参照します。
        /// </summary>
        public string RaceTitleAbbreviation10
        {
            get { return this.raceTitleAbbreviation10; }
            set { this.raceTitleAbbreviation10 = value; }
        }

        /// <summary>
        /// レース名略称6文字を参照します。
        /// </summary>
        public string RaceTitleAbbreviation6
        {
            get { return this.raceTitleAbbreviation6; }
            set { this.raceTitleAbbreviation6 = value; }
        }

        /// <summary>
        /// レース名略称3文字を参照します。
        /// </summary>
        public string RaceTitleAbbreviation3
        {
            get { return this.raceTitleAbbreviation3; }
            set { this.raceTitleAbbreviation3 = value; }
        }

        /// <summary>
        /// 競走名区分を参照します。
        /// </summary>
        public string RaceTitleClassification
        {
            get { return this.raceTitleClassification; }
            set { this.raceTitleClassification = value; }
        }

        /// <summary>
        /// 重賞回次を参照します。
        /// </summary>
        public int HighStakesTime
        {
            get { return this.highStakesTime; }
            set { this.highStakesTime = value; }
        }

        /// <summary>
        /// グレードコードを参照します。
        /// </summary>
        public string GradeCode
        {
            get { return this.gradeCode; }
            set { this.gradeCode = value; }
        }

        /// <summary>
        /// 変更前グレードコードを参照します。
        /// </summary>
        public string GradeCodeBeforeChange
        {
            get { return this.gradeCodeBeforeChange; }
            set { this.gradeCodeBeforeChange = value; }
        }

        /// <summary>
        /// 競走種別コードを参照します。
        /// </summary>
        public string RaceClassificationCode
        {
            get { return this.raceClassificationCode; }
            set { this.raceClassificationCode = value; }
        }

        /// <summary>
        /// 競走記号コードを参照します。
        /// </summary>
        public string RaceMarkCode
        {
            get { return this.raceMarkCode; }
            set { this.raceMarkCode = value; }
        }

        /// <summary>
        /// 重量種別コードを参照します。
        /// </summary>
        public string HighStakesClassificationCode
        {
            get { return this.highStakesClassificationCode; }
            set { this.highStakesClassificationCode = value; }
        }

        /// <summary>
        /// 2歳条件コードを参照します。
        /// </summary>
        public RaceConditionClass RaceConditionCode2
        {
            // Setting a condition code here does not recompute RaceConditionCodeForShowShort or
            // RaceConditionCodeForShowFull; both keep the values derived during parsing.
            get { return this.raceConditionCode2; }
            set { this.raceConditionCode2 = value; }
        }

        /// <summary>
        /// 3歳条件コードを参照します。
        /// </summary>
        public RaceConditionClass RaceConditionCode3
        {
            get { return this.raceConditionCode3; }
            set { this.raceConditionCode3 = value; }
        }

        /// <summary>
        /// 4歳条件コードを参照します。
        /// </summary>
        public RaceConditionClass RaceConditionCode4
        {
            get { return this.raceConditionCode4; }
            set { this.raceConditionCode4 = value; }
        }

        /// <summary>
        /// 5歳以上条件コードを参照します。
        /// </summary>
        public RaceConditionClass RaceConditionCode5
        {
            get { return this.raceConditionCode5; }
            set { this.raceConditionCode5 = value; }
        }

        /// <summary>
        /// 最若年条件コードを参照します。
        /// </summary>
        public RaceConditionClass RaceConditionCodeYoungest
        {
            get { return this.raceConditionCodeYoungest; }
            set { this.raceConditionCodeYoungest = value; }
        }

        /// <summary>
        /// 表示用の競走条件コードを参照します。
        /// </summary>
        public RaceConditionClass RaceConditionCodeForShowShort
        {
            // Null when every condition code in the record was zero; otherwise the same object as
            // one of the five condition properties.
            get { return this.raceConditionCodeForShowShort; }
            set { this.raceConditionCodeForShowShort = value; }
        }

        /// <summary>
        /// 表示用の競走条件の詳細を参照します。
        /// </summary>
        public string RaceConditionCodeForShowFull
        {
            // Empty string, not null, for a parsed record whose age codes are all zero; null only
            // after the parameterless constructor.
            get { return this.raceConditionCodeForShowFull; }
            set { this.raceConditionCodeForShowFull = value; }
        }

        /// <summary>
        /// 競走条件名称を参照します。
        /// </summary>
        public string RaceConditionTitle
        {
            get { return this.raceConditionTitle; }
            set { this.raceConditionTitle = value; }
        }

        /// <summary>
        /// 距離を参照します。
        /// </summary>
        public int Distance
        {
            get { return this.distance; }
            set { this.distance = value; }
        }

        /// <summary>
        /// 変更前距離を参照します。
        /// </summary>
        public int DistanceBeforeChange
        {
            get { return this.distanceBeforeChange; }
            set { this.distanceBeforeChange = value; }
        }

        /// <summary>
        /// トラックコードを参照します。
        /// </summary>
        public TrackClass TrackCode
        {
            // TrackCode is wrapped in TrackClass, while TrackCodeBeforeChange keeps the raw
            // two-character slice.
            get { return this.trackCode; }
            set { this.trackCode = value; }
        }

        /// <summary>
        /// 変更前トラックコードを参照します
        /// </summary>
        public string TrackCodeBeforeChange
        {
            get { return this.trackCodeBeforeChange; }
            set { this.trackCodeBeforeChange = value; }
        }

        /// <summary>
        /// コース区分を参照します。
        /// </summary>
        public string CourseClassification
        {
            get { return this.courseClassification; }
            set { this.courseClassification = value; }
        }

        /// <summary>
        /// 変更前コース区分を参照します。
        /// </summary>
        public string CourseClassificationBeforeChange
        {
            get { return this.courseClassificationBeforeChange; }
            set { this.courseClassificationBeforeChange = value; }
        }
        #endregion

        #region プロパティ動的部分
        /// <summary>
        /// 本賞金を参照します。
        /// </summary>
        long[] MainPrizes
        {
            // The four prize properties have no access modifier, so they are private; the getter
            // hands back the field's own array.
            get { return this.mainPrizes; }
            set { this.mainPrizes = value; }
        }

        /// <summary>
        /// 変更前本賞金を参照します。
        /// </summary>
        long[] MainPrizesBeforeChange
        {
            get { return this.mainPrizesBeforeChange; }
            set { this.mainPrizesBeforeChange = value; }
        }

        /// <summary>
        /// 付加賞金を参照します。
        /// </summary>
        long[] AdditionalPrizes
        {
            get { return this.additionalPrizes; }
            set { this.additionalPrizes = value; }
        }

        /// <summary>
        /// 変更前付加賞金を参照します。
        /// </summary>
        long[] AdditionalPrizesBeforeChange
        {
            get { return this.additionalPrizesBeforeChange; }
            set { this.additionalPrizesBeforeChange = value; }
        }
        #endregion

        #region プロパティ静的部分
        /// <summary>
        /// 発走時刻を参照します。
        /// </summary>
        public DateTime PostTime
        {
            // Full date and time of day; see PostTimeBeforeChange for how zero digits appear.
            get { return this.postTime; }
            set { this.postTime = value; }
        }

        /// <summary>
        /// 変更前発走時刻を参照します。
        /// </summary>
        public DateTime PostTimeBeforeChange
        {
            get { return this.postTimeBeforeChange; }
            set { this.postTimeBeforeChange = value; }
        }

        /// <summary>
        /// 登録頭数を参照します。
        /// </summary>
        public int RegisteredHorseCount
        {
            get { return this.registeredHorseCount; }
            set { this.registeredHorseCount = value; }
        }

        /// <summary>
        /// 出走頭数を参照します。
        /// </summary>
        public int StartedHorseCount
        {
            get { return this.startedHorseCount; }
            set { this.startedHorseCount = value; }
        }

        /// <summary>
        /// 完走頭数を参照します。
        /// </summary>
        public int RunCompletelyHorseCount
        {
            get { return this.runCompletelyHorseCount; }
            set { this.runCompletelyHorseCount = value; }
        }

        /// <summary>
        /// 天候コードを参照します。
        /// </summary>
        public WeatherClass WeatherCode
        {
            get { return this.weatherCode; }
            set { this.weatherCode = value; }
        }

        /// <summary>
        /// 芝馬場状態コードを参照します。
        /// </summary>
        public RidingGroundStatusClass TurfRidingGroundStatusCode
        {
            get { return this.turfRidingGroundStatusCode; }
            set { this.turfRidingGroundStatusCode = value; }
        }

        /// <summary>
        /// ダート馬場状態コードを参照します。
        /// </summary>
        public RidingGroundStatusClass DirtRidingGroundStatusCode
        {
            get { return this.dirtRidingGroundStatusCode; }
            set { this.dirtRidingGroundStatusCode = value; }
        }
        #endregion

        #region プロパティ動的部分
        /// <summary>
        /// ラップタイムを参照します。
        /// </summary>
        double[] LapTimes
        {
            // Private like the prize arrays; the values are already divided by 10.
            get { return this.lapTimes; }
            set { this.lapTimes = value; }
        }

        /// <summary>
        /// 障害マイルタイムを参照します。
        /// </summary>
        public string ObstacleMileTime
        {
            // Kept as the raw 4-byte slice; unlike the lap and Halon times it is not converted to
            // a number.
            get { return obstacleMileTime; }
            set { this.obstacleMileTime = value; }
        }

        /// <summary>
        /// 前3ハロンタイムを参照します。
        /// </summary>
        public double Pre3Halon
        {
            // Already scaled by 0.1, so "345" is read as about 34.5.
            get { return this.pre3Halon; }
            set { this.pre3Halon = value; }
        }

        /// <summary>
        /// 前4ハロンタイムを参照します。
        /// </summary>
        public double Pre4Halon
        {
            get { return this.pre4Halon; }
            set { this.pre4Halon = value; }
        }

        /// <summary>
        /// 後3ハロンタイムを参照します。
        /// </summary>
        public double Post3Halon
        {
            get { return this.post3Halon; }
            set { this.post3Halon = value; }
        }

        /// <summary>
        /// 後4ハロンタイムを参照します。
        /// </summary>
        public double Post4Halon
        {
            get { return this.post4Halon; }
            set { this.post4Halon = value; }
        }

        /// <summary>
        /// コーナー通過順位4コーナー分を参照します。
        /// </summary>
        CornerRankingClass[] CornerRankings
        {
            // Private; holds the four objects made in the parse loop, in record order.
            get { return this.cornerRankings; }
            set { this.cornerRankings = value; }
        }
        #endregion

        #region プロパティ静的部分
        /// <summary>
        /// レコード更新区分を参照します。
        /// </summary>
        public string RecordUpdateClassification
        {
            get { return this.recordUpdateClassification; }
            set { this.recordUpdateClassification = value; }
        }
        public string Record
        {
            // Assigning a new value does not re-parse it, so the other properties keep their old
            // values.
            get { return this.record; }
            set { this.record = value; }
        }
        #endregion
        #endregion
    }
}
