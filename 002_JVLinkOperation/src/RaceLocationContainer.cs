using System.Runtime.Serialization;

namespace JVLinkOperation
{
	/// <summary>
	/// 競馬場コードから変換した文字列と、そのEnumerationタイプを保持するコンテナです。
	/// </summary>
	[DataContract]
	public class RaceLocationContainer
	{
		/// <summary>
		/// Enumerationは競馬場のEnumerationです。
		/// </summary>
		public enum EnumerationRaceLocation
		{
			/// <summary>
			/// 未設定です。
			/// </summary>
			None,
			/// <summary>
			/// 札幌です。
			/// </summary>
			Sapporo,
			/// <summary>
			/// 函館です。
			/// </summary>
			Hakodate,
			/// <summary>
			/// 福島です。
			/// </summary>
			Hukushima,
			/// <summary>
			/// 新潟です。
			/// </summary>
			Niigata,
			/// <summary>
			/// 東京です。
			/// </summary>
			Tokyo,
			/// <summary>
			/// 中山です
			/// </summary>
			Nakayama,
			/// <summary>
			/// 中京です。
			/// </summary>
			Tyukyo,
			/// <summary>
			/// 京都です。
			/// </summary>
			Kyoto,
			/// <summary>
			/// 阪神です。
			/// </summary>
			Hanshin,
			/// <summary>
			/// 小倉です。
			/// </summary>
			Kokura
		}
		/// <summary>
		/// Strings[]は値に対応する文字列を保持する配列です。
		/// </summary>
		private static string[] raceLocationStrings;
		/// <summary>
		/// raceLocationEnumerationは保持するEnumerationを保持するメンバ変数です。
		/// </summary>
		[DataMember]
		private EnumerationRaceLocation raceLocationEnumeration;
		/// <summary>
		/// 静的コンストラクタ
		/// </summary>
		static RaceLocationContainer()
		{
			// Index 0 maps None to an empty string. The array order must match
			// EnumerationRaceLocation.
			raceLocationStrings = new string[]{"", "札幌", "函館", "福島", "新潟",
												"東京", "中山", "中京", "京都", "阪神", "小倉"};
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RaceLocationContainer()
		{
		}
		/// <summary>
		/// Enumerationを受け取り、Enumerationを保持します。
		/// </summary>
		/// <param name="raceLocationEnumeration">Enumeration</param>
		public RaceLocationContainer(EnumerationRaceLocation raceLocationEnumeration)
		{
			this.raceLocationEnumeration = raceLocationEnumeration;
		}
		/// <summary>
		/// int型のEnumerationを受け取り、Enumerationに変換して保持します。
		/// </summary>
		/// <param name="raceLocationInt">int型Enumeration</param>
		public RaceLocationContainer(int raceLocationInt)
		{
			// A plain cast with no range check. Values outside 0 to 10 make ToString throw.
			this.raceLocationEnumeration = (EnumerationRaceLocation)raceLocationInt;
		}
		/// <summary>
		/// 競馬場文字列を受け取り、Enumerationに変換して保持します。
		/// </summary>
		/// <param name="raceLocationString">競馬場文字列</param>
		public RaceLocationContainer(string raceLocationString)
		{
			this.raceLocationEnumeration = ConvertToEnemeration(raceLocationString);
		}
		/// <summary>
		/// int型EnumerationからStrings[]内の文字列に変換して返します。
		/// </summary>
		/// <returns>文字列</returns>
		public override string ToString()
		{
			// The enum value is used as an index into raceLocationStrings, so the two must stay in
			// step.
			return raceLocationStrings[(int)raceLocationEnumeration];
		}
		/// <summary>
		/// Enumeration型からStrings[]内の文字列に変換して返します。
		/// </summary>
		///<param name="raceLocation">競馬場情報</param>
		/// <returns>文字列</returns>
		public static string ConvertToJapanease(EnumerationRaceLocation raceLocation)
		{
			return RaceLocationContainer.raceLocationStrings[(int)raceLocation];
		}
		/// <summary>
		/// Strings[]内の文字列からEnumeration型に変換して返します。
		/// </summary>
		///<param name="raceLocationString">競馬場文字列</param>
		///<returns>文字列に該当するEnumeration。該当しなければNone</returns>
		public static EnumerationRaceLocation ConvertToEnemeration(string raceLocationString)
		{
			// Text that matches no entry falls back to None.
			int RaceLocationInt = 0;
			// The empty string at index 0 makes "" map to None as well.
			for (int counter = 0; counter < raceLocationStrings.Length; counter++)
			{
				//受け取った文字列がRaceLocationContainer.Strings配列の要素に存在するなら・・
				if (raceLocationStrings[counter] == raceLocationString)
				{
					RaceLocationInt = counter;
					break;
				}
			}
			//一致した配列の添字をEnumeration値に変換します。
			return (EnumerationRaceLocation)
				System.ComponentModel.TypeDescriptor.GetConverter(
					typeof(EnumerationRaceLocation)).ConvertFromString(
					RaceLocationInt.ToString());
		}
		/// <summary>
		/// Strings[]プロパティです。
		/// </summary>
		public static string[] RaceLocationStrings { get { return RaceLocationContainer.raceLocationStrings; } }
		/// <summary>
		/// ToString()と等価です。
		/// </summary>
		public string RaceLocationName { get { return this.ToString(); } }
		/// <summary>
		/// Enumeration型のプロパティです。
		/// </summary>
		public EnumerationRaceLocation RaceLocationEnumeration { get { return this.raceLocationEnumeration; } }
	}
}
