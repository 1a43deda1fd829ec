namespace JVLinkOperation
{
	/// <summary>
	/// レースコーナーごとの順位を保持するクラスです。
	/// </summary>
	public class CornerRankingContainer
	{
		/// <summary>
		/// コーナー保持メンバ変数です。
		/// </summary>
		private int corner;		//小さい方から、１コーナー、２コーナーと指します。
		/// <summary>
		/// 周回数保持メンバ変数です。
		/// </summary>
		private int roundCount;	//最終コーナーが同じでも、例えば、函館のように、芝２０００メートルと２６００メートルで最大２周する競馬場はあります。
		/// <summary>
		/// コーナー順位メンバ変数です。
		/// </summary>
		private string ranking;
		/// <summary>
		/// デフォルトコンストラクタです。
		/// </summary>
		public CornerRankingContainer()
		{
		}
		/// <summary>
		/// 引数付きコンストラクタです。
		/// </summary>
		/// <param name="corner">コーナー</param>
		/// <param name="roundCount">周回数</param>
		/// <param name="ranking">コーナー順位</param>
		public CornerRankingContainer(int corner, int roundCount, string ranking)
		{
			// corner counts upward from the first corner. roundCount tells the same corner apart
			// on different laps.
			this.corner = corner;
			this.roundCount = roundCount;
			// ranking is kept as the raw string with no parsing.
			this.ranking = ranking;
		}
		/// <summary>
		/// コーナー取得・設定メンバ変数です。
		/// </summary>
		public int Corner
		{
			set { corner = value; }
			get { return corner; }
		}
		/// <summary>
		/// 周回数取得・設定メンバ変数です。
		/// </summary>
		public int RoundCount
		{
			set { roundCount = value; }
			get { return roundCount; }
		}
		/// <summary>
		/// コーナー順位取得・設定メンバ変数です。
		/// </summary>
		public string Ranking
		{
			set { ranking = value; }
			get { return ranking; }
		}
	}
}
