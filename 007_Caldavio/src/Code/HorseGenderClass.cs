/*
 * Stores a horse's sex as an enum value and maps it to a Japanese label by using the value's
 * integer as an index into GenderStrings, which must follow the enum's order.
 */
using System.ComponentModel;

namespace Caldavio.Code
{
	/// <summary>
	/// 馬性別を扱うクラスです。
	/// </summary>
	public class HorseGenderClass
	{
        private HorseGenderClass.EnumerationGender genderEnumeration;

        /// <summary>
        /// 性別を扱う列挙型です。
        /// </summary>
		public enum EnumerationGender{
			None = 0,	// 未設定
			Horse,		// 牡
			Mare,		// 牝
			Gelding		// セン
		};

        /// <summary>
        /// readonly only stops the array from being reassigned. Its elements can still be changed,
        /// which would change ToString output.
        /// </summary>
        public readonly string[] GenderStrings =
			{
				"未設定",
				"牡馬",
				"牝馬",
				"セン馬",
			};

        /// <summary>
        /// デフォルトコンストラクタです。
        /// </summary>
		public HorseGenderClass()
		{
		}

        public HorseGenderClass(HorseGenderClass.EnumerationGender genderEnumeration)
		{
            this.genderEnumeration = genderEnumeration;
		}

        public HorseGenderClass(int genderInt)
        {
            // The int goes through text and the enum's type converter, which gives the member with
            // that number. For example, 3 gives Gelding.
            this.genderEnumeration = (HorseGenderClass.EnumerationGender)TypeDescriptor.GetConverter(typeof(HorseGenderClass.EnumerationGender)).ConvertFromString(genderInt.ToString());
        }

        /// <summary>
        /// 性別を文字列に変換します。
        /// </summary>
        /// <returns>性別を表す文字列</returns>
        public override string ToString()
        {
            return GenderStrings[(int)this.genderEnumeration];
        }

		/// <summary>
		/// 性別名を取得するプロパティです。
		/// </summary>
		public string GenderString
		{
            get { return this.ToString(); }
		}

        /// <summary>
        /// 性別を取得/設定するプロパティです
        /// </summary>
        public HorseGenderClass.EnumerationGender GenderEnumeration
        {
            get { return this.genderEnumeration; }
            set { this.genderEnumeration = value; }
        }
	}
}
