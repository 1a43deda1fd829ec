/*
 * Plain data holder for one race result: race date, venue, meeting counters, race number, field
 * size, and the horse's registry number and name. Each property reads and writes its field
 * directly with no checks. The parameterless constructor leaves ints at 0, strings and the venue
 * null, and the date at its default.
 */
using System;

namespace Caldavio.Code
{
    public class FirstWinInformationClass
    {
        /// <summary>
        /// A full DateTime, set independently of the int raceDay field. Nothing keeps the two
        /// consistent.
        /// </summary>
        private DateTime raceDate;
        /// <summary>
        /// Venue object reference, null until RaceLocation is set.
        /// </summary>
        private RaceLocationClass raceLocation;
        private int raceTime;
        private int raceDay;
        private int raceNumber;
        private int startedHorseCount;
        /// <summary>
        /// Registry number stored as text, so leading zeros in it are kept.
        /// </summary>
        private string pedigreeRegistryNumber;
        private string horseName;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirstWinInformationClass()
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
    }
}
