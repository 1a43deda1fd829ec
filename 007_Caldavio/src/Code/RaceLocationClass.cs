/*
 * Represents one of ten racecourses as an enum value and converts between that value, its number
 * and its Japanese name. raceLocationStrings serves as a table indexed by the enum's integer
 * value. The string constructor finds a name by exact match, and ToString and RaceLocationName
 * produce it.
 */
using System.ComponentModel;

namespace Caldavio.Code
{
	/// <summary>
	/// 競馬場を表すクラスです。
	/// </summary>
	public class RaceLocationClass 
	{
        /// <summary>
        /// 各競馬場の種類を扱う列挙型です。
        /// </summary>
		public enum EnumerationRaceLocation{
			None=0,
			Sapporo,
			Hakodate,
			Hukushima,
			Niigata,
			Tokyo,
			Nakayama,
			Tyukyo,
			Kyoto,
			Hanshin,
			Kokura
		};

        /// <summary>
        /// Index 0 pairs with None, and indices 1 to 10 follow the enum order. For example, index 5
        /// is "東京" for Tokyo.
        /// </summary>
        private string[] raceLocationStrings = { "", "札幌", "函館", "福島", "新潟", "東京", "中山", "中京", "京都", "阪神", "小倉" };
        private RaceLocationClass.EnumerationRaceLocation raceLocationEnumeration;

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public RaceLocationClass()
        {
            
        }

        /// <summary>
        /// 列挙型を指定してレース場を作るコンストラクタです。
        /// </summary>
        /// <param name="raceLocationEnumeration"></param>
        public RaceLocationClass(RaceLocationClass.EnumerationRaceLocation raceLocationEnumeration)
        {
            this.raceLocationEnumeration = raceLocationEnumeration;
        }

        /// <summary>
        /// 数値を指定してレース場を作るコンストラクタです。
        /// </summary>
        /// <param name="raceLocationInt"></param>
        public RaceLocationClass(int raceLocationInt)
        {
            // Plain cast with no range check, so only 0 to 10 can be looked up later.
            this.raceLocationEnumeration = (RaceLocationClass.EnumerationRaceLocation)raceLocationInt;
        }

        /// <summary>
        /// 文字列を指定してレース場を作るコンストラクタです。
        /// </summary>
        /// <param name="raceLocationString"></param>
        public RaceLocationClass(string raceLocationString)
        {
            // Starting at 0 means a name not found in the table gives None instead of an error.
            int raceLocationInt = 0;
            for (int i = 0; i < this.raceLocationStrings.Length; ++i)
            {
                if (this.raceLocationStrings[i] == raceLocationString)
                {
                    raceLocationInt = i;
                    break;
                }
            }
            // The found index is passed through the enum's type converter as text, giving the
            // member with that number. For example, "中山" gives 6, Nakayama.
            this.raceLocationEnumeration = (RaceLocationClass.EnumerationRaceLocation)TypeDescriptor.GetConverter(typeof(RaceLocationClass.EnumerationRaceLocation)).ConvertFromString(raceLocationInt.ToString());
        }
        #endregion

        public override string ToString()
        {
            return this.raceLocationStrings[(int)this.raceLocationEnumeration];
        }

        /// <summary>
        /// レース場の文字列の配列を取得するプロパティです
        /// </summary>
        public string[] RaceLocationStrings
        {
            // Returns the instance's own array, so editing an element changes the names this
            // object reports.
            get { return this.raceLocationStrings; }
        }

        /// <summary>
        /// レース場の名前を取得するプロパティです。
        /// </summary>
        public string RaceLocationName
        {
            get { return this.ToString(); }
        }

        /// <summary>
        /// レース場を識別するための列挙型の値を取得するプロパティです。
        /// </summary>
        public RaceLocationClass.EnumerationRaceLocation RaceLocationEnumeration
        {
            get { return this.raceLocationEnumeration; }
        }
	}
}
