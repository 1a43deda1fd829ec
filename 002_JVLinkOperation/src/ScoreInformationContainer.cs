/*
 * Holds one year's performance summary as plain get/set properties. Four prize totals are kept as
 * long values. Twenty-eight six-slot arrays count finishing places: overall for flat and obstacle
 * races, for flat and obstacle at each of ten venues, and for turf and dirt in three distance
 * bands each. No member computes or validates anything; whatever fills the container writes the
 * values, and readers get them back as stored. Every array starts with six zeros, and each getter
 * returns the stored array itself rather than a copy.
 */
namespace JVLinkOperation
{
    /// <summary>
    /// 成績情報の入物です。
    /// </summary>
	public class ScoreInformationContainer
	{
		//--------------------------------------------------
		//メンバ変数
		//--------------------------------------------------
		private int year;
		/// <summary>
		/// The totals are long, so sums above int's limit of 2,147,483,647 still fit; all four
		/// start at 0 until set.
		/// </summary>
		private long flatMainPrizeTotal;
		private long obstacleMainPrizeTotal;
		private long flatAdditionalPrizeTotal;
		private long obstacleAdditionalPrizeTotal;
		/// <summary>
		/// Each count array is allocated at construction with six slots set to 0, so an unused
		/// venue reads as zeros rather than null; a setter can still replace it with null or an
		/// array of another length.
		/// </summary>
		private int[] flatRankingCount = new int[6];
		private int[] obstacleRankingCount = new int[6];
		/// <summary>
		/// The venue arrays come in flat/obstacle pairs. Together with the two overall arrays
		/// above, they account for 22 of the 28 count arrays.
		/// </summary>
		private int[] sapporoFlatRankingCount = new int[6];
		private int[] sapporoObstacleRankingCount = new int[6];
		private int[] hakodateFlatRankingCount = new int[6];
		private int[] hakodateObstacleRankingCount = new int[6];
		private int[] hukushimaFlatRankingCount = new int[6];
		private int[] hukushimaObstacleRankingCount = new int[6];
		private int[] niigataFlatRankingCount = new int[6];
		private int[] niigataObstacleRankingCount = new int[6];
		private int[] tokyoFlatRankingCount = new int[6];
		private int[] tokyoObstacleRankingCount = new int[6];
		private int[] nakayamaFlatRankingCount = new int[6];
		private int[] nakayamaObstacleRankingCount = new int[6];
		private int[] tyukyoFlatRankingCount = new int[6];
		private int[] tyukyoObstacleRankingCount = new int[6];
		private int[] kyotoFlatRankingCount = new int[6];
		private int[] kyotoObstacleRankingCount = new int[6];
		private int[] hanshinFlatRankingCount = new int[6];
		private int[] hanshinObstacleRankingCount = new int[6];
		private int[] kokuraFlatRankingCount = new int[6];
		private int[] kokuraObstacleRankingCount = new int[6];
		/// <summary>
		/// The six distance arrays split turf and dirt into three bands each. By their property
		/// docs, a 2200 race belongs in the Less2200 array and a 2201 race in the More2200 array.
		/// </summary>
		private int[] turfLess1600RankingCount = new int[6];
		private int[] turfLess2200RankingCount = new int[6];
		private int[] turfMore2200RankingCount = new int[6];
		private int[] dirtLess1600RankingCount = new int[6];
		private int[] dirtLess2200RankingCount = new int[6];
		private int[] dirtMore2200RankingCount = new int[6];

		//--------------------------------------------------
		//コンストラクタ
		//--------------------------------------------------
		/// <summary>
		/// ScoreInformationContainerクラスの新しいインスタンスを初期化します。
		/// </summary>
		public ScoreInformationContainer()
		{

		}

		//--------------------------------------------------
		//プロパティ
		//--------------------------------------------------
        /// <summary>
        /// 年度を取得または設定します。
        /// </summary>
		public int Year
		{
			// Defaults to 0 when never set; no range is enforced.
			get
			{
				return this.year;
			}
			set
			{
				this.year = value;
			}
		}

        /// <summary>
        /// 平地本賞金総額[千円]を取得または設定します。
        /// </summary>
		public long FlatMainPrizeTotal
		{
			get
			{
				// Example: a stored 123456 means 123,456 thousand yen, i.e. 123,456,000 yen, going
				// by the unit in the property's doc.
				return this.flatMainPrizeTotal;
			}
			set
			{
				this.flatMainPrizeTotal = value;
			}
		}

        /// <summary>
        /// 障害本賞金総額[千円]を取得または設定します。
        /// </summary>
		public long ObstacleMainPrizeTotal
		{
			get
			{
				return this.obstacleMainPrizeTotal;
			}
			set
			{
				this.obstacleMainPrizeTotal = value;
			}
		}

        /// <summary>
        /// 平地付加賞金総額[千円]を取得または設定します。
        /// </summary>
		public long FlatAdditionalPrizeTotal
		{
			get
			{
				// Main and additional prizes are kept apart and nothing here adds them, so a
				// combined figure must be summed by the reader.
				return this.flatAdditionalPrizeTotal;
			}
			set
			{
				this.flatAdditionalPrizeTotal = value;
			}
		}

        /// <summary>
        /// 障害付加賞金総額[千円]を取得または設定します。
        /// </summary>
		public long ObstacleAdditionalPrizeTotal
		{
			get
			{
				return this.obstacleAdditionalPrizeTotal;
			}
			set
			{
				this.obstacleAdditionalPrizeTotal = value;
			}
		}

        /// <summary>
        /// 着順別平地度数を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] FlatRankingCount
		{
			get
			{
				// Returns the live array, so FlatRankingCount[0]++ raises this container's
				// first-place count without any setter call.
				return this.flatRankingCount;
			}
			set
			{
				// Stores the reference without copying or checking its length; a five-element
				// array here makes index 5 throw IndexOutOfRangeException for readers expecting
				// six slots.
				this.flatRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別障害度数を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] ObstacleRankingCount
		{
			get
			{
				// The flat and obstacle arrays are separate objects, so changing one never alters
				// the other.
				return this.obstacleRankingCount;
			}
			set
			{
				this.obstacleRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別平地度数[札幌]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] SapporoFlatRankingCount
		{
			get
			{
				return this.sapporoFlatRankingCount;
			}
			set
			{
				this.sapporoFlatRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別障害度数[札幌]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] SapporoObstacleRankingCount
		{
			get
			{
				// Only the reference is stored, so assigning one array to two properties makes
				// both report, and both change, the same counts.
				return this.sapporoObstacleRankingCount;
			}
			set
			{
				this.sapporoObstacleRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別平地度数[函館]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] HakodateFlatRankingCount
		{
			get
			{
				return this.hakodateFlatRankingCount;
			}
			set
			{
				this.hakodateFlatRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別障害度数[函館]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] HakodateObstacleRankingCount
		{
			get
			{
				return this.hakodateObstacleRankingCount;
			}
			set
			{
				this.hakodateObstacleRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別平地度数[福島]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] HukushimaFlatRankingCount
		{
			get
			{
				return this.hukushimaFlatRankingCount;
			}
			set
			{
				this.hukushimaFlatRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別障害度数[福島]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] HukushimaObstacleRankingCount
		{
			get
			{
				return this.hukushimaObstacleRankingCount;
			}
			set
			{
				this.hukushimaObstacleRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別平地度数[新潟]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] NiigataFlatRankingCount
		{
			get
			{
				return this.niigataFlatRankingCount;
			}
			set
			{
				this.niigataFlatRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別障害度数[新潟]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] NiigataObstacleRankingCount
		{
			get
			{
				return this.niigataObstacleRankingCount;
			}
			set
			{
				this.niigataObstacleRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別平地度数[東京]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] TokyoFlatRankingCount
		{
			get
			{
				return this.tokyoFlatRankingCount;
			}
			set
			{
				this.tokyoFlatRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別障害度数[東京]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] TokyoObstacleRankingCount
		{
			get
			{
				return this.tokyoObstacleRankingCount;
			}
			set
			{
				this.tokyoObstacleRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別平地度数[中山]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] NakayamaFlatRankingCount
		{
			get
			{
				return this.nakayamaFlatRankingCount;
			}
			set
			{
				this.nakayamaFlatRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別障害度数[中山]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] NakayamaObstacleRankingCount
		{
			get
			{
				return this.nakayamaObstacleRankingCount;
			}
			set
			{
				this.nakayamaObstacleRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別平地度数[中京]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] TyukyoFlatRankingCount
		{
			get
			{
				return this.tyukyoFlatRankingCount;
			}
			set
			{
				this.tyukyoFlatRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別障害度数[中京]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] TyukyoObstacleRankingCount
		{
			get
			{
				return this.tyukyoObstacleRankingCount;
			}
			set
			{
				this.tyukyoObstacleRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別平地度数[京都]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] KyotoFlatRankingCount
		{
			get
			{
				return this.kyotoFlatRankingCount;
			}
			set
			{
				this.kyotoFlatRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別障害度数[京都]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] KyotoObstacleRankingCount
		{
			get
			{
				return this.kyotoObstacleRankingCount;
			}
			set
			{
				this.kyotoObstacleRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別平地度数[阪神]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] HanshinFlatRankingCount
		{
			get
			{
				return this.hanshinFlatRankingCount;
			}
			set
			{
				this.hanshinFlatRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別障害度数[阪神]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] HanshinObstacleRankingCount
		{
			get
			{
				return this.hanshinObstacleRankingCount;
			}
			set
			{
				this.hanshinObstacleRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別平地度数[小倉]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] KokuraFlatRankingCount
		{
			get
			{
				return this.kokuraFlatRankingCount;
			}
			set
			{
				this.kokuraFlatRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別障害度数[小倉]を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] KokuraObstacleRankingCount
		{
			get
			{
				return this.kokuraObstacleRankingCount;
			}
			set
			{
				this.kokuraObstacleRankingCount = value;
			}
		}

        /// <summary>
        /// 着順別芝1600以下度数を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] TurfLess1600RankingCount
		{
			get
			{
				// Example: three wins and one second in 1400 turf races would appear here as {3,
				// 1, 0, 0, 0, 0}.
				return this.turfLess1600RankingCount;
			}
			set
			{
				this.turfLess1600RankingCount = value;
			}
		}

        /// <summary>
        /// 着順別芝1601-2200度数を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] TurfLess2200RankingCount
		{
			get
			{
				return this.turfLess2200RankingCount;
			}
			set
			{
				this.turfLess2200RankingCount = value;
			}
		}

        /// <summary>
        /// 着順別芝2201以上度数を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] TurfMore2200RankingCount
		{
			get
			{
				return this.turfMore2200RankingCount;
			}
			set
			{
				this.turfMore2200RankingCount = value;
			}
		}

        /// <summary>
        /// 着順別ダ1600以下度数を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] DirtLess1600RankingCount
		{
			get
			{
				// The dirt arrays are independent of the turf arrays, so a race counted in one
				// band is not reflected in any other array unless the writer updates it too.
				return this.dirtLess1600RankingCount;
			}
			set
			{
				this.dirtLess1600RankingCount = value;
			}
		}

        /// <summary>
        /// 着順別ダ1601-2200度数を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] DirtLess2200RankingCount
		{
			get
			{
				return this.dirtLess2200RankingCount;
			}
			set
			{
				this.dirtLess2200RankingCount = value;
			}
		}

        /// <summary>
        /// 着順別ダ2201以上度数を取得または設定します。平地着順は1位から6位まで存在しており、0番目には1位の度数を1番目には2位の度数を・・・5番目には6位の度数が格納されています。
        /// </summary>
		public int[] DirtMore2200RankingCount
		{
			get
			{
				return this.dirtMore2200RankingCount;
			}
			set
			{
				this.dirtMore2200RankingCount = value;
			}
		}
	}
}
