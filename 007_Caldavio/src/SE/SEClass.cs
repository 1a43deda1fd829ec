/*
 * Parses one fixed-width SE record into a runner's race date, venue, race number, horse number,
 * horse name, and jockey code and name. It keeps the raw string so the record can be written back
 * unchanged.
 */
using System;
using JVLinkOperation;
using JVLinkOperation.Extract;

namespace Caldavio.SE
{
    /// <summary>
    /// SEテーブル（馬毎レース情報）の馬ごとのデータを取り扱うクラスです。
    /// </summary>
    public class SEClass
    {
        DateTime raceDate;
        RaceLocationContainer raceLocationCode;
        int raceNumber;
        int horseNumber;
        string horseName;
        /// <summary>
        /// Kept untrimmed; it is the key that the RCOV jockey lookup receives.
        /// </summary>
        string jockeyCode;
        string jockeyName;
        /// <summary>
        /// The raw line, which SEDateClass.Save writes back.
        /// </summary>
        string record;

        /// <summary>
        /// SEテーブルの馬ごとのデータを取り扱うクラスのコンストラクタです。
        /// </summary>
        public SEClass()
        {
        }

        /// <summary>
        /// SEテーブルのレコード文字列よりインスタンスを初期化します。
        /// </summary>
        /// <param name="record">SEテーブルのレコード文字列</param>
        public SEClass(string record)
        {
            this.record = record;

            // 位置はShift-JISのバイト位置（1から）です。
            ExtractOperation e = new ExtractOperation(System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(record));
            // Offsets 12, 16 and 18 give the year (4 bytes) and the month and day (2 bytes each).
            // A non-numeric field makes Convert.ToInt32 throw FormatException, and an impossible
            // date makes the DateTime constructor throw.
            this.raceDate = new DateTime(Convert.ToInt32(e.Extract(12, 4)), Convert.ToInt32(e.Extract(16, 2)),
                Convert.ToInt32(e.Extract(18, 2)));
            this.raceLocationCode = new RaceLocationContainer(Convert.ToInt32(e.Extract(20, 2)));
            // This two-byte race number is used, minus one, as the race slot index in
            // SELocationClass.Insert.
            this.raceNumber = Convert.ToInt32(e.Extract(26, 2));
            //馬番
            this.horseNumber = Convert.ToInt32(e.Extract(29, 2));
            //馬名
            this.horseName = e.Extract(41, 36).Trim();
            //騎手コード
            this.jockeyCode = e.Extract(297, 5);
            //騎手名略称
            this.jockeyName = e.Extract(307, 8).Trim();
        }

        /// <summary>開催日を参照します。</summary>
        public DateTime RaceDate
        {
            get { return this.raceDate; }
        }

        /// <summary>競馬場を参照します。</summary>
        public RaceLocationContainer RaceLocationCode
        {
            get { return this.raceLocationCode; }
        }

        /// <summary>レース番号を参照します。</summary>
        public int RaceNumber
        {
            get { return this.raceNumber; }
        }

        /// <summary>馬番を参照します。</summary>
        public int HorseNumber
        {
            get { return this.horseNumber; }
        }

        /// <summary>馬名を参照します。</summary>
        public string HorseName
        {
            get { return this.horseName; }
        }

        /// <summary>騎手コードを参照します。</summary>
        public string JockeyCode
        {
            get { return this.jockeyCode; }
        }

        /// <summary>騎手名略称を参照します。</summary>
        public string JockeyName
        {
            get { return this.jockeyName; }
        }

        /// <summary>レコード文字列を参照します。</summary>
        public string Record
        {
            get { return this.record; }
        }
    }
}
