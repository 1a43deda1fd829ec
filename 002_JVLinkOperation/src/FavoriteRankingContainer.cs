namespace JVLinkOperation
{
	/// <summary>
	/// 人気順コードから変換した文字列と、そのEnumerationタイプを保持するコンテナです。
	/// </summary>
	/// <remarks>
	/// ・根拠：裏技テキストファイル 4.4時系列順コンテンツファイル仕様(JV-Data)p.Ⅳ-90
	/// </remarks>
	public class FavoriteRankingContainer
	{
		/// <summary>
		/// Enumerationは状況のEnumerationです。
		/// </summary>
		public enum EnumerationStatus
		{
			/// <summary>
			/// Used when the field is neither numeric nor made only of spaces, hyphens or
			/// asterisks.
			/// </summary>
			None,
			/// <summary>
			/// 通常
			/// </summary>
			Normal,
			/// <summary>
			/// 未登録
			/// </summary>
			NoRegistry,
			/// <summary>
			/// 出走取消(発売前>)
			/// </summary>
			CancelBeforeRelease,
			/// <summary>
			/// 出走取消(<発売後)
			/// </summary>
			CancelAfterRelease
		}
		/// <summary>
		/// FavoriteRankingContainer代入用の変数です
		/// </summary>
		private int favoriteRanking;
		/// <summary>
		/// StatusEnumeration代入用の変数です
		/// </summary>
		private EnumerationStatus statusEnumeration;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FavoriteRankingContainer()
		{
			
		}
		/// <summary>
		/// Enumeration型のEnumeration型を受け取り、それをStatusEnumerationに代入します。
		/// </summary>
		/// <param name="statusEnumeration"></param>
		public FavoriteRankingContainer(EnumerationStatus statusEnumeration,int favoriteRanking)
		{
			// The status and the ranking are stored separately. No check ties them together.
			this.statusEnumeration = statusEnumeration;
			this.favoriteRanking = favoriteRanking;
		}
		/// <summary>
		/// int型の文字列を受け取り、そのintの値がNull,数値以外なら、受け取ったstringのその文字数分スペースとハイフンを
		/// 文字列であるかチェックし、一致すればplace変数に数値変換して代入し、statusEnumerationに該当Enumerationを代入、
		/// そのどっちでもなければplaceに0を代入し、statusEnumerationにはNormal,placeにそのintの値
		/// を代入します。
		/// </summary>
		/// <param name="favoriteRankingString"></param>
		public FavoriteRankingContainer(string favoriteRankingString)
		{
			int favoriteRanking;
			// On failure TryParse sets favoriteRanking to 0, so every non-Normal status holds a
			// ranking of 0.
			bool parseFlag = int.TryParse(favoriteRankingString, out favoriteRanking);
			//数値変換できないなら・・
			if(parseFlag == false)
			{
				//文字列が空白なら・・
				if(favoriteRankingString == new string(' ', favoriteRankingString.Length)) { this.statusEnumeration = EnumerationStatus.NoRegistry; }
				//文字列がハイフンなら・・
				else if(favoriteRankingString == new string('-', favoriteRankingString.Length)) { this.statusEnumeration = EnumerationStatus.CancelBeforeRelease; }
				//文字列がアスタリスなら・・
				else if(favoriteRankingString == new string('*', favoriteRankingString.Length)) { this.statusEnumeration = EnumerationStatus.CancelAfterRelease; }
				//そのどれでもないなら・・
				else { this.statusEnumeration = EnumerationStatus.None; }
			}
			else
			{
				this.statusEnumeration = EnumerationStatus.Normal;
			}
			// This runs for every path, so a non-numeric input always stores 0.
			this.favoriteRanking = favoriteRanking;
		}
		/// <summary>
		/// StatusEnumeration取得・設定メンバ変数です。
		/// </summary>
		public EnumerationStatus StatusEnumeration
		{
			set
			{
				statusEnumeration = value;
			}
			get
			{
				return statusEnumeration;
			}
		}
		/// <summary>
		/// FavoriteRanking取得・設定メンバ変数です。
		/// </summary>
		public int FavoriteRanking
		{
			set
			{
				favoriteRanking = value;
			}
			get
			{
				return favoriteRanking;
			}
		}
	}
}
