/*
 * Holds yearly totals of prize money and placing counts as settable properties. The counts are
 * split into flat and obstacle, by each of ten named courses, and by turf or dirt distance bands.
 * It computes nothing: every value is stored and returned exactly as callers set it.
 */
namespace Caldavio.Code
{
	public class ScoreInformationClass
	{
		private int year = 0;
		/// <summary>
		/// The prize totals are long, so sums beyond the int range fit.
		/// </summary>
		private long flatMainPrizeTotal = 0;
		private long obstacleMainPrizeTotal = 0;
		private long flatAdditionalPrizeTotal = 0;
		private long obstacleAdditionalPrizeTotal = 0;

		/// <summary>
		/// Every count array starts with six zeroed slots; this class gives no meaning to the slots
		/// and never checks that a replacement array still has six.
		/// </summary>
		private int[] flatRankingCount = new int[6];
		private int[] obstacleRankingCount = new int[6];

		/// <summary>
		/// The per-course arrays are separate from the overall flat and obstacle arrays, and
		/// nothing here keeps the overall counts equal to the per-course sums.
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
		/// The band arrays are filled only by callers; nothing here decides which band a race falls
		/// into.
		/// </summary>
		private int[] turfLess1600RankingCount = new int[6];
		private int[] turfLess2200RankingCount = new int[6];
		private int[] turfMore2200RankingCount = new int[6];
		private int[] dirtLess1600RankingCount = new int[6];
		private int[] dirtLess2200RankingCount = new int[6];
		private int[] dirtMore2200RankingCount = new int[6];
		
		public ScoreInformationClass()
		{
		}
		
		public int Year
		{
			get
			{
				return year;
			}
			// The year is stored without any range check.
			set
			{
				year = value;
			}
		}
		
		/// <summary>
		/// Main and additional prize totals are kept separately for flat and obstacle, and this
		/// class never adds them together.
		/// </summary>
		public long FlatMainPrizeTotal
		{
			get
			{
				return flatMainPrizeTotal;
			}
			set
			{
				flatMainPrizeTotal = value;
			}
		}
		
		public long ObstacleMainPrizeTotal
		{
			get
			{
				return obstacleMainPrizeTotal;
			}
			set
			{
				obstacleMainPrizeTotal = value;
			}
		}
		
		public long FlatAdditionalPrizeTotal
		{
			get
			{
				return flatAdditionalPrizeTotal;
			}
			set
			{
				flatAdditionalPrizeTotal = value;
			}
		}
		
		public long ObstacleAdditionalPrizeTotal
		{
			get
			{
				return obstacleAdditionalPrizeTotal;
			}
			set
			{
				obstacleAdditionalPrizeTotal = value;
			}
		}

		/// <summary>
		/// Returns the live array, so a caller writing FlatRankingCount[0] += 1 changes this object
		/// directly, with no copy made.
		/// </summary>
		public int[] FlatRankingCount
		{
			get
			{
				return flatRankingCount;
			}
			// Replaces the array reference outright; a null or shorter array is accepted, and
			// callers indexing up to slot 5 then fail.
			set
			{
				flatRankingCount = value;
			}
		}

		/// <summary>
		/// Kept apart from FlatRankingCount; the two are never combined anywhere in this class.
		/// </summary>
		public int[] ObstacleRankingCount
		{
			get
			{
				return obstacleRankingCount;
			}
			set
			{
				obstacleRankingCount = value;
			}
		}

		/// <summary>
		/// The same reference behaviour applies to every per-course property below: reads share the
		/// stored array and writes swap it.
		/// </summary>
		public int[] SapporoFlatRankingCount
		{
			get
			{
				return sapporoFlatRankingCount;
			}
			set
			{
				sapporoFlatRankingCount = value;
			}
		}

		public int[] SapporoObstacleRankingCount
		{
			get
			{
				return sapporoObstacleRankingCount;
			}
			set
			{
				sapporoObstacleRankingCount = value;
			}
		}

		public int[] HakodateFlatRankingCount
		{
			get
			{
				return hakodateFlatRankingCount;
			}
			set
			{
				hakodateFlatRankingCount = value;
			}
		}

		public int[] HakodateObstacleRankingCount
		{
			get
			{
				return hakodateObstacleRankingCount;
			}
			set
			{
				hakodateObstacleRankingCount = value;
			}
		}

		public int[] HukushimaFlatRankingCount
		{
			get
			{
				return hukushimaFlatRankingCount;
			}
			set
			{
				hukushimaFlatRankingCount = value;
			}
		}

		public int[] HukushimaObstacleRankingCount
		{
			get
			{
				return hukushimaObstacleRankingCount;
			}
			set
			{
				hukushimaObstacleRankingCount = value;
			}
		}

		public int[] NiigataFlatRankingCount
		{
			get
			{
				return niigataFlatRankingCount;
			}
			set
			{
				niigataFlatRankingCount = value;
			}
		}

		public int[] NiigataObstacleRankingCount
		{
			get
			{
				return niigataObstacleRankingCount;
			}
			set
			{
				niigataObstacleRankingCount = value;
			}
		}

		public int[] TokyoFlatRankingCount
		{
			get
			{
				return tokyoFlatRankingCount;
			}
			set
			{
				tokyoFlatRankingCount = value;
			}
		}

		public int[] TokyoObstacleRankingCount
		{
			get
			{
				return tokyoObstacleRankingCount;
			}
			set
			{
				tokyoObstacleRankingCount = value;
			}
		}

		public int[] NakayamaFlatRankingCount
		{
			get
			{
				return nakayamaFlatRankingCount;
			}
			set
			{
				nakayamaFlatRankingCount = value;
			}
		}

		public int[] NakayamaObstacleRankingCount
		{
			get
			{
				return nakayamaObstacleRankingCount;
			}
			set
			{
				nakayamaObstacleRankingCount = value;
			}
		}

		public int[] TyukyoFlatRankingCount
		{
			get
			{
				return tyukyoFlatRankingCount;
			}
			set
			{
				tyukyoFlatRankingCount = value;
			}
		}

		public int[] TyukyoObstacleRankingCount
		{
			get
			{
				return tyukyoObstacleRankingCount;
			}
			set
			{
				tyukyoObstacleRankingCount = value;
			}
		}

		public int[] KyotoFlatRankingCount
		{
			get
			{
				return kyotoFlatRankingCount;
			}
			set
			{
				kyotoFlatRankingCount = value;
			}
		}

		public int[] KyotoObstacleRankingCount
		{
			get
			{
				return kyotoObstacleRankingCount;
			}
			set
			{
				kyotoObstacleRankingCount = value;
			}
		}

		public int[] HanshinFlatRankingCount
		{
			get
			{
				return hanshinFlatRankingCount;
			}
			set
			{
				hanshinFlatRankingCount = value;
			}
		}
		
		public int[] HanshinObstacleRankingCount
		{
			get
			{
				return hanshinObstacleRankingCount;
			}
			set
			{
				hanshinObstacleRankingCount = value;
			}
		}

		public int[] KokuraFlatRankingCount
		{
			get
			{
				return kokuraFlatRankingCount;
			}
			set
			{
				kokuraFlatRankingCount = value;
			}
		}

		public int[] KokuraObstacleRankingCount
		{
			get
			{
				return kokuraObstacleRankingCount;
			}
			set
			{
				kokuraObstacleRankingCount = value;
			}
		}

		/// <summary>
		/// The turf and dirt band arrays follow the same pattern, so two objects given the same
		/// array through these setters share its counts.
		/// </summary>
		public int[] TurfLess1600RankingCount
		{
			get
			{
				return turfLess1600RankingCount;
			}
			set
			{
				turfLess1600RankingCount = value;
			}
		}
		
		public int[] TurfLess2200RankingCount
		{
			get
			{
				return turfLess2200RankingCount;
			}
			set
			{
				turfLess2200RankingCount = value;
			}
		}

		public int[] TurfMore2200RankingCount
		{
			get
			{
				return turfMore2200RankingCount;
			}
			set
			{
				turfMore2200RankingCount = value;
			}
		}

		public int[] DirtLess1600RankingCount
		{
			get
			{
				return dirtLess1600RankingCount;
			}
			set
			{
				dirtLess1600RankingCount = value;
			}
		}
		
		public int[] DirtLess2200RankingCount
		{
			get
			{
				return dirtLess2200RankingCount;
			}
			set
			{
				dirtLess2200RankingCount = value;
			}
		}
		
		public int[] DirtMore2200RankingCount
		{
			get
			{
				return dirtMore2200RankingCount;
			}
			set
			{
				dirtMore2200RankingCount = value;
			}
		}
	}
}
