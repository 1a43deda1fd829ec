/*
 * Parses one fixed-width record into jockey fields by turning the string into Shift-JIS bytes and
 * reading each field at a fixed byte offset. The constructor does all the work. It reads the
 * scalar fields first, then four groups of repeated blocks laid end to end: two first-ride blocks,
 * two first-win blocks, three recent big-prize-win blocks and three score blocks. Each loop
 * computes a block's start from a base offset plus the index times the block size. ToDate turns
 * 8-digit fields into DateTime values. The getters expose the parsed values alongside the original
 * Record.
 */
using System;
using JVLinkOperation.Extract;
using Caldavio.Code;

namespace Caldavio.KS
{
	/// <summary>
	/// KSテーブル（騎手マスタ）の騎手ごとのデータを取り扱うクラスです。
	/// 位置はShift-JISのバイト位置（1から）です。
	/// </summary>
	public class KSClass
	{
		private string jockeyCode;
		private DateTime jockeyLicenseDeliveryDate;
		private DateTime jockeyLicenseDeletionDate;
		private DateTime birthDay;
		private string jockeyName;
		private string jockeyNameKana;
		private HumanGenderClass genderClassification;
		private string trainerAffiliatingNameAbbreviation;
		private FirstRidingHorseInformationClass[] firstRidingRaceInformation = new FirstRidingHorseInformationClass[2];
		private FirstWinInformationClass[] firstWinRaceInformation = new FirstWinInformationClass[2];
		private RecentBigPrizeWinInformationClass[] recentBigPrizeWinRaceInformation = new RecentBigPrizeWinInformationClass[3];
		private ScoreInformationClass[] scoreInformation = new ScoreInformationClass[3];
		private string record;

		public KSClass(string record)
		{
			this.record = record;
			// Offsets count bytes, not characters, so a full-width character takes two positions;
			// re-encoding the string is what keeps the offsets valid for mixed text.
			ExtractOperation e = new ExtractOperation(System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(record));

			jockeyCode = e.Extract(12, 5);
			jockeyLicenseDeliveryDate = ToDate(e.Extract(18, 8));
			jockeyLicenseDeletionDate = ToDate(e.Extract(26, 8));
			birthDay = ToDate(e.Extract(34, 8));
			// Only the name and the trainer abbreviation are trimmed; the kana and the horse and
			// race names below keep their padding.
			jockeyName = e.Extract(42, 34).Trim();
			jockeyNameKana = e.Extract(110, 30);
			// Convert.ToInt32 throws FormatException on a blank or non-digit field, so one bad
			// numeric field makes the whole constructor fail.
			genderClassification = new HumanGenderClass(Convert.ToInt32(e.Extract(228, 1)));
			trainerAffiliatingNameAbbreviation = e.Extract(257, 8).Trim();

			// 初騎乗情報（平地・障害の順に67バイトずつ）
			for (int i = 0; i < firstRidingRaceInformation.Length; i++)
			{
				// Each block is 8+2+2+2+2+2+10+36+2+1 = 67 bytes, so the blocks start at 265 and
				// 332 and end just before 399, where the first-win blocks begin.
				int p = 265 + 67 * i;
				FirstRidingHorseInformationClass info = new FirstRidingHorseInformationClass();
				info.RaceDate = ToDate(e.Extract(p, 8));
				info.RaceLocation = new RaceLocationClass(Convert.ToInt32(e.Extract(p + 8, 2)));
				info.RaceTime = Convert.ToInt32(e.Extract(p + 10, 2));
				info.RaceDay = Convert.ToInt32(e.Extract(p + 12, 2));
				info.RaceNumber = Convert.ToInt32(e.Extract(p + 14, 2));
				info.StartedHorseCount = Convert.ToInt32(e.Extract(p + 16, 2));
				info.PedigreeRegistryNumber = e.Extract(p + 18, 10);
				info.HorseName = e.Extract(p + 28, 36);
				info.FinalRanking = Convert.ToInt32(e.Extract(p + 64, 2));
				info.AbnormalClassificationCode = e.Extract(p + 66, 1);
				firstRidingRaceInformation[i] = info;
			}

			// 初勝利情報（平地・障害の順に64バイトずつ）
			for (int i = 0; i < firstWinRaceInformation.Length; i++)
			{
				// The 64-byte blocks use the first-ride layout without its last two fields; they
				// start at 399 and 463 and end just before 527.
				int p = 399 + 64 * i;
				FirstWinInformationClass info = new FirstWinInformationClass();
				info.RaceDate = ToDate(e.Extract(p, 8));
				info.RaceLocation = new RaceLocationClass(Convert.ToInt32(e.Extract(p + 8, 2)));
				info.RaceTime = Convert.ToInt32(e.Extract(p + 10, 2));
				info.RaceDay = Convert.ToInt32(e.Extract(p + 12, 2));
				info.RaceNumber = Convert.ToInt32(e.Extract(p + 14, 2));
				info.StartedHorseCount = Convert.ToInt32(e.Extract(p + 16, 2));
				info.PedigreeRegistryNumber = e.Extract(p + 18, 10);
				info.HorseName = e.Extract(p + 28, 36);
				firstWinRaceInformation[i] = info;
			}

			// 最近重賞勝利情報（直近から163バイトずつ）
			for (int i = 0; i < recentBigPrizeWinRaceInformation.Length; i++)
			{
				// Each block is 163 bytes, so the blocks start at 527, 690 and 853, and the third
				// ends just before 1016, where the score blocks start.
				int p = 527 + 163 * i;
				RecentBigPrizeWinInformationClass info = new RecentBigPrizeWinInformationClass();
				info.RaceDate = ToDate(e.Extract(p, 8));
				info.RaceLocation = new RaceLocationClass(Convert.ToInt32(e.Extract(p + 8, 2)));
				info.RaceTime = Convert.ToInt32(e.Extract(p + 10, 2));
				info.RaceDay = Convert.ToInt32(e.Extract(p + 12, 2));
				info.RaceNumber = Convert.ToInt32(e.Extract(p + 14, 2));
				info.RaceTitle = e.Extract(p + 16, 60);
				info.RaceTitleAbbreviation10 = e.Extract(p + 76, 20);
				info.RaceTitleAbbreviation6 = e.Extract(p + 96, 12);
				info.RaceTitleAbbreviation3 = e.Extract(p + 108, 6);
				info.GradeCode = e.Extract(p + 114, 1);
				info.StartedHorseCount = Convert.ToInt32(e.Extract(p + 115, 2));
				info.PedigreeRegistryNumber = e.Extract(p + 117, 10);
				info.HorseName = e.Extract(p + 127, 36);
				recentBigPrizeWinRaceInformation[i] = info;
			}

			// 本年・前年・累計成績情報（1052バイトずつ）。賞金の単位は百円です。
			for (int i = 0; i < scoreInformation.Length; i++)
			{
				// The blocks start at 1016, 2068 and 3120. Only the first 116 bytes of each are
				// read (year, four prize totals, twelve counts), and the rest of each 1052-byte
				// block is skipped.
				int p = 1016 + 1052 * i;
				ScoreInformationClass score = new ScoreInformationClass();
				score.Year = Convert.ToInt32(e.Extract(p, 4));
				// Prizes are stored in hundreds of yen, so "0000012345" becomes 1,234,500; an
				// Int64 holds even ten nines times 100.
				score.FlatMainPrizeTotal = Convert.ToInt64(e.Extract(p + 4, 10)) * 100;
				score.ObstacleMainPrizeTotal = Convert.ToInt64(e.Extract(p + 14, 10)) * 100;
				score.FlatAdditionalPrizeTotal = Convert.ToInt64(e.Extract(p + 24, 10)) * 100;
				score.ObstacleAdditionalPrizeTotal = Convert.ToInt64(e.Extract(p + 34, 10)) * 100;
				for (int j = 0; j < 6; j++)
				{
					// Each course type has six six-byte counts: flat counts at p+44 to p+74 and
					// obstacle counts at p+80 to p+110; for example, j = 2 reads p+56 and p+92.
					score.FlatRankingCount[j] = Convert.ToInt32(e.Extract(p + 44 + 6 * j, 6));
					score.ObstacleRankingCount[j] = Convert.ToInt32(e.Extract(p + 80 + 6 * j, 6));
				}
				scoreInformation[i] = score;
			}
		}

		/// <summary>
		/// yyyyMMdd の日付です。"00000000" などの日付でないものは DateTime.MinValue です。
		/// </summary>
		private static DateTime ToDate(string yyyyMMdd)
		{
			DateTime date;
			// A null provider means the current culture. Blanks and partial dates fail the parse
			// without throwing, so callers test for DateTime.MinValue.
			if (DateTime.TryParseExact(yyyyMMdd, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out date))
			{
				return date;
			}
			return DateTime.MinValue;
		}

		public string JockeyCode { get { return jockeyCode; } }
		public DateTime JockeyLicenseDeliveryDate { get { return jockeyLicenseDeliveryDate; } }
		public DateTime JockeyLicenseDeletionDate { get { return jockeyLicenseDeletionDate; } }
		public DateTime BirthDay { get { return birthDay; } }
		public string JockeyName { get { return jockeyName; } }
		public string JockeyNameKana { get { return jockeyNameKana; } }
		public HumanGenderClass GenderClassification { get { return genderClassification; } }
		public string TrainerAffiliatingNameAbbreviation { get { return trainerAffiliatingNameAbbreviation; } }
		/// <summary>
		/// The getters return the internal arrays themselves, so writing to an element changes this
		/// object.
		/// </summary>
		public FirstRidingHorseInformationClass[] FirstRidingRaceInformation { get { return firstRidingRaceInformation; } }
		public FirstWinInformationClass[] FirstWinRaceInformation { get { return firstWinRaceInformation; } }
		public RecentBigPrizeWinInformationClass[] RecentBigPrizeWinRaceInformation { get { return recentBigPrizeWinRaceInformation; } }
		public ScoreInformationClass[] ScoreInformation { get { return scoreInformation; } }
		public string Record { get { return record; } }
	}
}
