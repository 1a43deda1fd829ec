/*
 * Groups up to twelve RAClass objects for one race date, racecourse, meeting number and day
 * number, indexed by race number. Insert puts each race at its race number minus one and Remove
 * clears that slot. The RAs array therefore keeps fixed positions, with null gaps for races not
 * added.
 */
using System;
using JVLinkOperation;
using Caldavio.Code;

namespace Caldavio.RA
{
    /// <summary>
    /// RAテーブルの競馬場ごとのデータを取り扱うクラスです。
    /// </summary>
    public class RALocationClass
    {
       private System.DateTime raceDate;
        private RaceLocationContainer raceLocation;
        private int raceTime;
        private int raceDay;

        /// <summary>
        /// Fixed 12 slots: race number 1 maps to index 0, and 12 maps to index 11.
        /// </summary>
        private RAClass[] ras = new RAClass[12];

        /// <summary>
        /// RAテーブルの競馬場ごとのデータを取り扱うクラスのコンストラクタです。
        /// </summary>
        public RALocationClass()
        {
        }

        /// <summary>
        /// RALocationClassクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="raceDate">開催日</param>
        /// <param name="raceLocation">競馬場</param>
        /// <param name="raceTime">開催回次</param>
        /// <param name="raceDay">開催日次</param>
        public RALocationClass(System.DateTime raceDate, RaceLocationContainer raceLocation, int raceTime, int raceDay)
        {
            this.raceDate = raceDate;
            this.raceLocation = raceLocation;
            this.raceTime = raceTime;
            this.raceDay = raceDay;
        }

        /// <summary>
        /// RAテーブルを追加します。
        /// </summary>
        /// <param name="ra">RAテーブルを追加します。</param>
        public void Insert(RAClass ra)
        {
            // The race's location and date are not checked against this object; a number outside 1
            // to 12 throws IndexOutOfRangeException, and a repeated number replaces the earlier
            // race.
            this.ras[ra.RaceNumber - 1] = ra;
        }

        public void Remove(int raceNumber)
        {
            // Leaves a null gap; later slots do not move down.
            this.ras[raceNumber - 1] = null;
        }

        #region プロパティ静的部分
        /// <summary>
        /// 開催日を参照します。
        /// </summary>
        public DateTime RaceDate
        {
            get { return this.raceDate; }
            set { this.raceDate = value; }
        }

        /// <summary>
        /// 競馬場を参照します。
        /// </summary>
        public RaceLocationContainer RaceLocation
        {
            get { return this.raceLocation; }
            set { this.raceLocation = value; }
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
        #endregion

        #region プロパティ動的部分
        /// <summary>
        /// RAテーブルを取得します。
        /// </summary>
        public RAClass[] RAs
        {
            // Returns the live array, so callers see the stored slots and can change them.
            get { return this.ras; }
            set { this.ras = value; }
        }
        #endregion
    }
}
