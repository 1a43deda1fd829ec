/*
 * Stores a person's sex as an enum value and returns its Japanese label by indexing GenderStrings
 * with the value's integer. The array order must therefore match the enum: 0 unset, 1 male, 2
 * female.
 */
using System.ComponentModel;

namespace Caldavio.Code
{
	/// <summary>
	/// 人の性別を扱うクラスです。
	/// </summary>
	public class HumanGenderClass
	{
        private HumanGenderClass.EnumerationGender genderEnumeration;

		/// <summary>
		/// 性別を扱う列挙型です。
		/// </summary>
		public enum EnumerationGender{
			None = 0,	// 未設定
			Male,		// 男性
			Female		// 女性
		};


        /// <summary>
        /// Three entries, so only enum values 0 to 2 can be looked up in ToString.
        /// </summary>
        public readonly string[] GenderStrings = { "未設定", "男性", "女性" };


        /// <summary>
        /// デフォルトコンストラクタです。
        /// </summary>
		public HumanGenderClass()
		{
		}

        public HumanGenderClass(HumanGenderClass.EnumerationGender genderEnumeration)
		{
            this.genderEnumeration = genderEnumeration;
		}

        public HumanGenderClass(int genderInt)
        {
            // Converts the int to text and back through the enum's type converter, giving the
            // member with the same number. For example, 2 gives Female.
            this.genderEnumeration = (HumanGenderClass.EnumerationGender)TypeDescriptor.GetConverter(typeof(HumanGenderClass.EnumerationGender)).ConvertFromString(genderInt.ToString());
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
        public HumanGenderClass.EnumerationGender GenderEnumeration
        {
            get { return this.genderEnumeration; }
            set { this.genderEnumeration = value; }
        }

	}
}
