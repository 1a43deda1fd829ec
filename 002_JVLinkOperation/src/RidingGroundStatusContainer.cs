namespace JVLinkOperation
{
	/// <summary>
	/// コース状態コードから変換した文字列と、そのEnumerationタイプを保持するコンテナです。
	/// </summary>
	/// <remarks>
	/// ・根拠：裏技テキストファイル 4.4時系列順コンテンツファイル仕様(JV-Data)p.Ⅳ-93
	/// </remarks>
	public class RidingGroundStatusContainer
	{
		/// <summary>
		/// Enumerationは馬場状態Enumerationです。
		/// </summary>
		public enum EnumerationRidingGroundStatus
		{
			/// <summary>
			/// 未設定です。
			/// </summary>
			None,
			/// <summary>
			/// 良好です。
			/// </summary>
			Firm,
			/// <summary>
			/// 稍重です。
			/// </summary>
			Good,
			/// <summary>
			/// 重です。
			/// </summary>
			Yielding,
			/// <summary>
			/// 不良です。
			/// </summary>
			Soft
		}
		/// <summary>
		/// Strings[]は値に対応する文字列を保持する配列です。
		/// </summary>
		private string[] ridingGroundStatus = new string[]{
																"未設定", "良", "稍重", "重", "不良"
															};
		/// <summary>
		/// ridingGroundStatusEnumerationは保持するEnumerationを保持するメンバ変数です。
		/// </summary>
		private EnumerationRidingGroundStatus ridingGroundStatusEnumeration;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RidingGroundStatusContainer()
		{
		}
		/// <summary>
		/// Enumerationを受け取り、Enumerationを保持します。
		/// </summary>
		/// <param name="ridingGroundStatusEnumeration">Enumeration</param>
		public RidingGroundStatusContainer(EnumerationRidingGroundStatus ridingGroundStatusEnumeration)
		{
			// Stores the going value as given.
			this.ridingGroundStatusEnumeration = ridingGroundStatusEnumeration;
		}
		/// <summary>
		/// Enumeration型のintを受け取り、Enumerationに変換して保持します。
		/// </summary>
		/// <param name="ridingGroundStatusEnumerationInt">Enumeration型のint</param>
		public RidingGroundStatusContainer(int ridingGroundStatusEnumerationInt)
		{
			// A plain cast with no range check. Values outside 0 to 4 make ToString throw.
			this.ridingGroundStatusEnumeration = (EnumerationRidingGroundStatus)ridingGroundStatusEnumerationInt;
		}
		/// <summary>
		/// Enumeration型のString型を受け取り、Enumerationに変換して保持します。
		/// </summary>
		/// <param name="ridingGroundStatusEnumerationString">Enumeration型のString</param>
		public RidingGroundStatusContainer(string ridingGroundStatusEnumerationString)
		{
			// The converter accepts either a member name or a number. Any other text throws.
			this.ridingGroundStatusEnumeration = (EnumerationRidingGroundStatus)
												System.ComponentModel.TypeDescriptor.GetConverter(
												typeof(EnumerationRidingGroundStatus)).
												ConvertFromString(ridingGroundStatusEnumerationString);
		}
		/// <summary>
		/// Enumerationに相当する文字列をStrings[]から検索して返します。
		/// </summary>
		/// <returns>文字列</returns>
		public override string ToString()
		{
			// The enum order must match the array order: none, 良, 稍重, 重, 不良.
			return ridingGroundStatus[(int)ridingGroundStatusEnumeration];
		}
		/// <summary>
		/// ridingGroundStatusプロパティです。
		/// </summary>
		public string[] RidingGroundStatus { get { return ridingGroundStatus; } }
		/// <summary>
		/// Enumerationプロパティです。
		/// </summary>
		public EnumerationRidingGroundStatus RidingGroundStatusEnumeration { get { return ridingGroundStatusEnumeration; } }
	}
}
