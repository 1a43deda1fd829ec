/*
 * Plain data holder for one race entry: when and where the race was run, its counters, race number
 * and field size, the horse's registry number and name, its final position and a classification
 * code. Every property is a direct get/set on its field with no validation or conversion, so
 * values are stored exactly as assigned.
 */
using System;

namespace Caldavio.Code
{
    /// <summary>
    /// 初騎乗情報
    /// </summary>
    public class FirstRidingHorseInformationClass
    {
        /// <summary>
        /// A full DateTime, set independently of the int raceDay field below. Nothing keeps the two
        /// consistent.
        /// </summary>
        private DateTime raceDate;
        /// <summary>
        /// Venue object reference, null until RaceLocation is set.
        /// </summary>
        private RaceLocationClass raceLocation;
        /// <summary>
        /// Numeric fields stay 0 and string fields stay null until their setters run, since the
        /// constructor assigns nothing.
        /// </summary>
        private int raceTime;
        private int raceDay;
        private int raceNumber;
        private int startedHorseCount;
        /// <summary>
        /// Stored as text, so any leading zeros in the registry number are kept.
        /// </summary>
        private string pedigreeRegistryNumber;
        private string horseName;
        private int finalRanking;
        /// <summary>
        /// Kept as a string, so the code is stored as given without parsing.
        /// </summary>
        private string abnormalClassificationCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirstRidingHorseInformationClass()
        {
        }


        /// <summary>
        /// 開催日
        /// </summary>
        public DateTime RaceDate
        {
            get { return this.raceDate; }
            set { this.raceDate = value; }
        }

        /// <summary>
        /// 開催場
        /// </summary>
        public RaceLocationClass RaceLocation
        {
            get { return this.raceLocation; }
            set { this.raceLocation = value; }
        }

        /// <summary>
        /// 開催回
        /// </summary>
        public int RaceTime
        {
            get { return this.raceTime; }
            set { this.raceTime = value; }
        }

        /// <summary>
        /// 開催日
        /// </summary>
        public int RaceDay
        {
            get { return this.raceDay; }
            set { this.raceDay = value; }
        }

        /// <summary>
        /// レース番号
        /// </summary>
        public int RaceNumber
        {
            get { return this.raceNumber; }
            set { this.raceNumber = value; }
        }

        /// <summary>
        /// 出走頭数
        /// </summary>
        public int StartedHorseCount
        {
            get { return this.startedHorseCount; }
            set { this.startedHorseCount = value; }
        }

        /// <summary>
        /// 血統登録番号
        /// </summary>
        public string PedigreeRegistryNumber
        {
            get { return this.pedigreeRegistryNumber; }
            set { this.pedigreeRegistryNumber = value; }
        }

        /// <summary>
        /// 馬名
        /// </summary>
        public string HorseName
        {
            get { return this.horseName; }
            set { this.horseName = value; }
        }

        /// <summary>
        /// 確定着順
        /// </summary>
        public int FinalRanking
        {
            get { return this.finalRanking; }
            set { this.finalRanking = value; }
        }

        /// <summary>
        /// 異常区分コード
        /// </summary>
        public string AbnormalClassificationCode
        {
            get { return this.abnormalClassificationCode; }
            set { this.abnormalClassificationCode = value; }
        }
    }
}
