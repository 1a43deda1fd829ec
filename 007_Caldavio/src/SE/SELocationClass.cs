using System;
using System.Collections;
using JVLinkOperation;

namespace Caldavio.SE
{
    /// <summary>
    /// SEテーブルの競馬場ごとのデータを取り扱うクラスです。
    /// </summary>
    public class SELocationClass
    {
        private RaceLocationContainer raceLocation;

        /// <summary>
        /// One slot per race number, 1 to 12, at index number minus one, each holding the SE
        /// records of that race in horse number order. Slots stay null for races not inserted.
        /// </summary>
        private ArrayList[] ses = new ArrayList[12];

        /// <summary>
        /// SELocationClassクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="raceDate">開催日（競馬場ごとには持ちません）</param>
        /// <param name="raceLocation">競馬場</param>
        public SELocationClass(DateTime raceDate, RaceLocationContainer raceLocation)
        {
            this.raceLocation = raceLocation;
        }

        /// <summary>
        /// SEテーブルを追加します。同じレースの同じ馬番は置き換えます。
        /// </summary>
        public void Insert(SEClass se)
        {
            ArrayList race = this.ses[se.RaceNumber - 1];
            if (race == null)
            {
                race = new ArrayList();
                this.ses[se.RaceNumber - 1] = race;
            }
            int index = 0;
            while (index < race.Count && ((SEClass)race[index]).HorseNumber < se.HorseNumber)
            {
                index++;
            }
            if (index < race.Count && ((SEClass)race[index]).HorseNumber == se.HorseNumber)
            {
                race[index] = se;
            }
            else
            {
                race.Insert(index, se);
            }
        }

        /// <summary>競馬場を参照します。</summary>
        public RaceLocationContainer RaceLocation
        {
            get { return this.raceLocation; }
        }

        /// <summary>レースごとのSEテーブルを取得します。</summary>
        public ArrayList[] SEs
        {
            get { return this.ses; }
        }
    }
}
