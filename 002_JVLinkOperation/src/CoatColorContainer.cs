namespace JVLinkOperation
{
	/// <summary>
	/// 毛色コードから変換した文字列と、そのEnumerationタイプを保持するコンテナです。
	/// </summary>
	public class CoatColorContainer
	{
		/// <summary>
		/// Enumerationは毛色のEnumerationです。
		/// </summary>
		public enum EnumerationCoatColor
		{
			/// <summary>
			/// 未設定です。
			/// </summary>
			None,
			/// <summary>
			/// 栗毛です。
			/// </summary>			
			Chestnut,
			/// <summary>
			/// 栃栗毛です。
			/// </summary>
			DarkChestnut,
			/// <summary>
			/// 鹿毛です。
			/// </summary>
			Bay,
			/// <summary>
			/// 黒鹿毛です。
			/// </summary>
			DarkBay,
			/// <summary>
			/// 青鹿毛です。
			/// </summary>
			Brown,
			/// <summary>
			/// 青毛です。
			/// </summary>
			Black,
			/// <summary>
			/// 芦毛です。
			/// </summary>
			Grey,
			/// <summary>
			/// 栗粕毛です。
			/// </summary>
			DeerCake,
			/// <summary>
			/// 鹿粕毛です。
			/// </summary>
			BlueCake,
			/// <summary>
			/// 青粕毛です。
			/// </summary>
			White
		}
		/// <summary>
		/// Strings[]は値に対応する文字列を保持する配列です。
		/// </summary>
		public readonly string[] CoatColorStrings = new string[]{
							"未設定","栗毛","栃栗毛","鹿毛","黒鹿毛","青鹿毛",
							"青毛","芦毛","栗粕毛","鹿粕毛","青粕毛","白毛"};

		/// <summary>
		/// coatColorEnumerationは保持するEnumerationを保持するメンバ変数です。
		/// </summary>
		private EnumerationCoatColor coatColorEnumeration;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CoatColorContainer()
		{
		}
		/// <summary>
		/// Enumerationを受け取り、Enumerationを保持します。
		/// </summary>
		/// <param name="coatColorEnumeration">Enumeration</param>
		public CoatColorContainer(EnumerationCoatColor coatColorEnumeration)
		{
			this.coatColorEnumeration = coatColorEnumeration;
		}
		/// <summary>
		/// int型のEnumerationを受け取り、Enumerationに変換して保持します。
		/// </summary>
		/// <param name="coatColorInt">int型Enumeration</param>
		public CoatColorContainer(int coatColorInt)
		{
			// Goes through the enum's TypeConverter on the decimal string. A number with no named
			// member still converts, and ToString then indexes past the label table.
			coatColorEnumeration = (EnumerationCoatColor)
						System.ComponentModel.TypeDescriptor.GetConverter(
						typeof(EnumerationCoatColor)).
						ConvertFromString(coatColorInt.ToString());
		}
		/// <summary>
		/// int型EnumerationからStrings[]内の文字列に変換して返します。
		/// </summary>
		/// <returns>文字列</returns>
		public override string ToString()
		{
			// Casts the enum to an int index into CoatColorStrings, so the enum order and the
			// array order must match entry for entry. The array has one label more than the enum
			// has members.
			return CoatColorStrings[(int)coatColorEnumeration];
		}
		/// <summary>
		/// ToString()と等価です。
		/// </summary>
		public string CoatColorName { get { return this.ToString(); } }
		/// <summary>
		/// Enumeration型のプロパティです。
		/// </summary>
		public EnumerationCoatColor CoatColorEnumeration
		{
			// Any value can be stored here, including one outside the label table.
			set { coatColorEnumeration = value; }
			get { return coatColorEnumeration; }
		}
	}
}
