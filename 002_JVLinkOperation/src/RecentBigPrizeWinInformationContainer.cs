/*
 * A plain mutable record of a horse's most recent graded-stakes win: the race identity, the full
 * title with three abbreviated forms, the grade code, the field size and the winning horse. Every
 * property passes straight through to its field, so nothing is trimmed, validated or derived. The
 * three abbreviations are independent of the full title.
 */
using System;

namespace JVLinkOperation
{
	/// <summary>
	/// 直近の重賞ウィン情報クラスです。
	/// </summary>
	public class RecentBigPrizeWinInformationContainer
	{
		private DateTime raceDate;
		/// <summary>
		/// A reference to a course object; whoever else holds that same object can still change it.
		/// </summary>
		private RaceLocationContainer raceLocation;
		/// <summary>
		/// The start time is a plain int, with no format enforced.
		/// </summary>
		private int raceTime;
		private int raceDay;
		private int raceNumber;
		/// <summary>
		/// The full title is not linked to the abbreviations below, so each one must be set
		/// separately.
		/// </summary>
		private string raceTitle;
		/// <summary>
		/// The 10, 6 and 3 suffixes only tell the abbreviation slots apart; nothing here enforces a
		/// length.
		/// </summary>
		private string raceTitleAbbreviation10;
		private string raceTitleAbbreviation6;
		private string raceTitleAbbreviation3;
		/// <summary>
		/// The grade is kept as raw code text and is never decoded here.
		/// </summary>
		private string gradeCode;
		/// <summary>
		/// Defaults to 0 until set and is not checked against anything.
		/// </summary>
		private int startedHorseCount;
		/// <summary>
		/// Kept as text, so any leading zeros stay as given.
		/// </summary>
		private string pedigreeRegistryNumber;
		private string horseName;
		/// <summary>
		/// コンストラクタです
		/// </summary>
		public RecentBigPrizeWinInformationContainer()
		{

		}
		/// <summary>
		/// レースの日付に対するアクセサメソッドです。
		/// </summary>
		public DateTime RaceDate
		{
			get { return raceDate; }
			set { raceDate = value; }
		}
		/// <summary>
		/// レース場のRaceLocationContainerクラスに対するアクセサメソッドです。
		/// </summary>
		public RaceLocationContainer RaceLocation
		{
			get { return raceLocation; }
			set { raceLocation = value; }
		}
		/// <summary>
		/// レースの発走時刻に対するアクセサメソッドです。
		/// </summary>
		public int RaceTime
		{
			get { return raceTime; }
			set { raceTime = value; }
		}
		/// <summary>
		/// レースの開催日に対するアクセサメソッドです。
		/// </summary>
		public int RaceDay
		{
			get { return raceDay; }
			set { raceDay = value; }
		}
		/// <summary>
		/// レース番号に対するアクセサメソッドです。
		/// </summary>
		public int RaceNumber
		{
			get { return raceNumber; }
			set { raceNumber = value; }
		}
		/// <summary>
		/// 重賞名に対するアクセサメソッドです。
		/// </summary>
		public string RaceTitle
		{
			get { return raceTitle; }
			set { raceTitle = value; }
		}
		/// <summary>
		/// レース名略称10に対するアクセサメソッドです。
		/// </summary>
		public string RaceTitleAbbreviation10
		{
			get { return raceTitleAbbreviation10; }
			set { raceTitleAbbreviation10 = value; }
		}
		/// <summary>
		/// レース名略称6に対するアクセサメソッドです。
		/// </summary>
		public string RaceTitleAbbreviation6
		{
			get { return raceTitleAbbreviation6; }
			set { raceTitleAbbreviation6 = value; }
		}
		/// <summary>
		/// レース名略称3に対するアクセサメソッドです。
		/// </summary>
		public string RaceTitleAbbreviation3
		{
			get { return raceTitleAbbreviation3; }
			set { raceTitleAbbreviation3 = value; }
		}
		/// <summary>
		/// グレードに対するアクセサメソッドです。
		/// </summary>
		public string GradeCode
		{
			get { return gradeCode; }
			set { gradeCode = value; }
		}
		/// <summary>
		/// レースの出走頭数に対するアクセサメソッドです。
		/// </summary>
		public int StartedHorseCount
		{
			get { return startedHorseCount; }
			set { startedHorseCount = value; }
		}
		/// <summary>
		/// 馬の血統登録番号に対するアクセサメソッドです。
		/// </summary>
		public string PedigreeRegistryNumber
		{
			get { return pedigreeRegistryNumber; }
			set { pedigreeRegistryNumber = value; }
		}
		/// <summary>
		/// 馬名に対するアクセサメソッドです。
		/// </summary>
		public string HorseName
		{
			get { return horseName; }
			set { horseName = value; }
		}
	}
}
