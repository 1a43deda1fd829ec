namespace JVLinkOperation
{
	/// <summary>
	/// 人(騎手,調教師,馬主)の性別コードから変換した文字列と、そのEnumerationタイプを保持するコンテナです。
	/// </summary>
	public class HumanGenderContainer
	{
		/// <summary>
		/// Enumerationは性別のEnumerationです。
		/// </summary>
		public enum EnumerationGender
		{
			/// <summary>
			/// 未設定です。
			/// </summary>
			None,
			/// <summary>
			/// 男性です。
			/// </summary>
			Male,
			/// <summary>
			/// 女性です。
			/// </summary>
			Female
		}
		/// <summary>
		/// Strings[]は値に対応する文字列を保持する配列です。
		/// </summary>
		public readonly string[] GenderStrings = 
						{"未設定","男性","女性"};
		
		/// <summary>
		/// genderEnumerationは保持するEnumerationを保持するメンバ変数です。
		/// </summary>
		private EnumerationGender genderEnumeration;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HumanGenderContainer()
		{
		}
		/// <summary>
		/// Enumerationを受け取り、Enumerationを保持します。
		/// </summary>
		/// <param name="genderEnumeration">Enumeration</param>
		public HumanGenderContainer(EnumerationGender genderEnumeration)
		{
			// Stores the value without checking it. Values outside the label table make ToString
			// throw.
			this.genderEnumeration = genderEnumeration;
		}
		/// <summary>
		/// int型のEnumerationを受け取り、Enumerationに変換して保持します。
		/// </summary>
		/// <param name="genderInt">int型Enumeration</param>
		public HumanGenderContainer(int genderInt)
		{
			// A numeric string converts even when the number has no named member, so bad codes
			// pass through.
			this.genderEnumeration = (EnumerationGender)
				System.ComponentModel.TypeDescriptor.GetConverter(
					typeof(EnumerationGender)).ConvertFromString(
				genderInt.ToString());
		}
		/// <summary>
		/// int型EnumerationからStrings[]内の文字列に変換して返します。
		/// </summary>
		/// <returns>文字列</returns>
		public override string ToString()
		{
			// GenderStrings must keep the same order as EnumerationGender.
			return GenderStrings[(int)genderEnumeration];
		}
		/// <summary>
		/// ToString()と等価です。
		/// </summary>
		public string GenderString { get { return this.ToString(); } }
		/// <summary>
		/// Enumeration型のプロパティです。
		/// </summary>
		public EnumerationGender GenderEnumeration
		{
			set { genderEnumeration = value; }
			get { return genderEnumeration; }
		}
	}
}
