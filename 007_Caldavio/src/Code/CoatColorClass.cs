/*
 * Wraps a coat color enum value and turns it into its Japanese name by using the value's integer
 * as an index into CoatColorStrings. The value comes from an enum or an int, or stays None after
 * the parameterless constructor. CoatColorName and ToString return the same lookup.
 */
using System.ComponentModel;

namespace Caldavio.Code
{
	public class CoatColorClass
	{
        /// <summary>
        /// 列挙型を扱う変数
        /// </summary>
		public enum EnumerationCoatColor{
            /// <summary>未設定</summary>
			None = 0,		//	未設定
            /// <summary>栗毛</summary>
            Chestnut,		//	栗毛
            /// <summary>栃栗毛</summary>
            DarkChestnut,	//	栃栗毛
            /// <summary>鹿毛</summary>
            Bay,			//	鹿毛
            /// <summary>黒鹿毛</summary>
            DarkBay,		//	黒鹿毛
            /// <summary>青鹿毛</summary>
            Brown,			//	青鹿毛
            /// <summary>青毛</summary>
            Black,			//	青毛
            /// <summary>芦毛</summary>
            Grey,			//	芦毛
            /// <summary>栗粕毛</summary>
            DeerCake,		//	栗粕毛
            /// <summary>鹿粕毛</summary>
            BlueCake,		//	鹿粕毛
            /// <summary>青粕毛</summary>
            White			//	青粕毛			
        };

        /// <summary>
        /// Lookup table indexed by the integer value of EnumerationCoatColor, so its order must
        /// follow the enum's member order. For example, Bay is 3 and reads "鹿毛".
        /// </summary>
        public readonly string[] CoatColorStrings =
			{
				"未設定",
				"栗毛",
				"栃栗毛",
				"鹿毛",
				"黒鹿毛",
				"青鹿毛",
				"青毛",
				"芦毛",
				"栗粕毛",
				"鹿粕毛",
			    "青粕毛",
				"白毛"
			};

        private CoatColorClass.EnumerationCoatColor coatColorEnumeration;

        /// <summary>
        /// 何もしないコンストラクタです。
        /// </summary>
		public CoatColorClass()
		{
		}

        public CoatColorClass(CoatColorClass.EnumerationCoatColor coatColorEnumeration)
		{
            this.coatColorEnumeration = coatColorEnumeration;
		}

        public CoatColorClass(int coatColorInt)
        {
            // The int is turned into text and parsed back by the enum's type converter, which
            // yields the member with that number. For example, 2 gives DarkChestnut.
            this.coatColorEnumeration = (CoatColorClass.EnumerationCoatColor)TypeDescriptor.GetConverter(typeof(CoatColorClass.EnumerationCoatColor)).ConvertFromString(coatColorInt.ToString());
        }

        public override string ToString()
        {
            return CoatColorStrings[(int)this.coatColorEnumeration];
        }

		/// <summary>
		/// 毛色名を取得するプロパティです
		/// </summary>
		public string CoatColorName
		{
            get { return this.ToString(); }
		}

        /// <summary>
        /// 毛色を識別するための列挙型変数を取得/設定するプロパティです
        /// </summary>
        public CoatColorClass.EnumerationCoatColor CoatColorEnumeration
        {
            get { return this.coatColorEnumeration; }
            set { this.coatColorEnumeration = value; }
        }
	}
}
