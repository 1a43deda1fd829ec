namespace JVLinkOperation
{
	/// <summary>
	/// 曜日コード値から変換した文字列と、そのEnumerationタイプを保持するコンテナです。
	/// </summary>
	/// <remarks>
	/// ・根拠：裏技テキストファイル 4.4時系列順コンテンツファイル仕様(JV-Data)p.Ⅳ-26
	/// </remarks>
	public class DayOfWeekContainer
	{
		/// <summary>
		/// Enumerationは曜日コードのEnumerationです。
		/// </summary>
		public enum EnumerationDayOfWeek
		{
			/// <summary>
			/// 未設定です。
			/// </summary>
			None,
			/// <summary>
			/// 土曜日です。
			/// </summary>
			Saturday,
			/// <summary>
			/// 日曜日です。
			/// </summary>
			Sunday,
			/// <summary>
			/// 祝日です。
			/// </summary>
			PublicHoliday,
			/// <summary>
			/// 月曜日です。
			/// </summary>
			Monday,
			/// <summary>
			/// 火曜日です。
			/// </summary>
			Tuesday,
			/// <summary>
			/// 水曜日です。
			/// </summary>
			Wednesday,
			/// <summary>
			/// 木曜日です。
			/// </summary>
			Thursday,
			/// <summary>
			/// 金曜日です。
			/// </summary>
			Friday
		}
		/// <summary>
		/// Strings[]は値に対応する文字列を保持する配列です。
		/// </summary>
		private string[] dayOfWeekStrings = new string[] {
							"未設定","土曜日","日曜日","祝日","月曜日","火曜日","水曜日","木曜日","金曜日"};
		/// <summary>
		/// dayOfWeekEnumerationは保持するDayOfWeekを保持するメンバ変数です。
		/// </summary>
		private EnumerationDayOfWeek dayOfWeekEnumeration;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DayOfWeekContainer()
		{
		}
		/// <summary>
		/// Enumerationを受け取り、Enumerationを保持します。
		/// </summary>
		/// <param name="dayOfWeekEnumeration">Enumeration</param>
		public DayOfWeekContainer(EnumerationDayOfWeek dayOfWeekEnumeration)
		{
			// Holds the day-of-week code directly. The label comes from its position in
			// dayOfWeekStrings.
			this.dayOfWeekEnumeration = dayOfWeekEnumeration;
		}
		/// <summary>
		/// Enumeration型のintを受け取り、Enumerationに変換して保持します。
		/// </summary>
		/// <param name="dayOfWeekEnumerationInt">Enumeration型のint</param>
		public DayOfWeekContainer(int dayOfWeekEnumerationInt)
		{
			// A plain cast with no range check. A number outside 0 to 8 is stored as is and makes
			// ToString throw IndexOutOfRangeException.
			this.dayOfWeekEnumeration = (EnumerationDayOfWeek)dayOfWeekEnumerationInt;
		}
		/// <summary>
		/// Enumeration型のString型を受け取り、Enumerationに変換して保持します。
		/// </summary>
		/// <param name="dayOfWeekEnumerationString">Enumeration型のString</param>
		public DayOfWeekContainer(string dayOfWeekEnumerationString)
		{
			// Accepts either a member name or a digit string. Text that fits neither makes the
			// converter throw.
			this.dayOfWeekEnumeration = (EnumerationDayOfWeek)
										System.ComponentModel.TypeDescriptor.GetConverter(
												typeof(EnumerationDayOfWeek)).
												ConvertFromString(dayOfWeekEnumerationString);
		}
		/// <summary>
		/// Enumerationに相当する文字列をStrings[]から検索して返します。
		/// </summary>
		/// <returns>文字列</returns>
		public override string ToString()
		{
			// The enum order and the array order must match, entry for entry.
			return dayOfWeekStrings[(int)(dayOfWeekEnumeration)];
		}
		/// <summary>
		/// Strings[ ]プロパティです。
		/// </summary>
		public string[] DayOfWeekStrings { get { return dayOfWeekStrings; } }
		/// <summary>
		/// dayOfWeekEnumerationプロパティです
		/// </summary>
		public EnumerationDayOfWeek DayOfWeekEnumeration { get { return dayOfWeekEnumeration; } }
	}
}
