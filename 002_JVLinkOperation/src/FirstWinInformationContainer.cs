/*
 * A plain mutable record of the race in which a horse first won, plus that horse's identity. It
 * carries the same race fields as the first-riding record but has no placing or abnormality code.
 * Properties store and return their fields unchanged, with no checks.
 */
using System;

namespace JVLinkOperation
{
	/// <summary>
	/// 初勝利の情報を保持するクラスです。
	/// </summary>
	public class FirstWinInformationContainer
	{
		private DateTime raceDate;
		/// <summary>
		/// Stores the given reference rather than a copy, and accepts null.
		/// </summary>
		private RaceLocationContainer raceLocation;
		/// <summary>
		/// The start time is an int, with no format enforced here.
		/// </summary>
		private int raceTime;
		private int raceDay;
		private int raceNumber;
		/// <summary>
		/// The field size is not checked against anything and is 0 until set.
		/// </summary>
		private int startedHorseCount;
		private string pedigreeRegistryNumber;
		private string horseName;
		/// <summary>
		/// コンストラクタです
		/// </summary>
		public FirstWinInformationContainer()
		{
			
		}
		/// <summary>
		/// 初勝利の「日付」に関する情報を取得・設定します。
		/// </summary>
		public DateTime RaceDate
		{
			get { return raceDate; }
			set { raceDate = value; }
		}
		/// <summary>
		/// 初勝利の「競馬場」に関する情報を取得・設定します。
		/// </summary>
		public RaceLocationContainer RaceLocation
		{
			get { return raceLocation; }
			set { raceLocation = value; }
		}
		/// <summary>
		/// 初勝利の「発走時刻」に関する情報を取得・設定します。
		/// </summary>
		public int RaceTime
		{
			get { return raceTime; }
			set { raceTime = value; }
		}
		/// <summary>
		/// 初勝利の「開催日」に関する情報を取得・設定します。
		/// </summary>
		public int RaceDay
		{
			get { return raceDay; }
			set { raceDay = value; }
		}
		/// <summary>
		/// 初勝利の「レース番号」に関する情報を取得・設定します。
		/// </summary>
		public int RaceNumber
		{
			get { return raceNumber; }
			set { raceNumber = value; }
		}
		/// <summary>
		/// 初勝利の「出走頭数」に関する情報を取得・設定します。
		/// </summary>
		public int StartedHorseCount
		{
			get { return startedHorseCount; }
			set { startedHorseCount = value; }
		}
		/// <summary>
		/// 初勝利を挙げた「馬の血統登録番号」に関する情報を取得・設定します。
		/// </summary>
		public string PedigreeRegistryNumber
		{
			get { return pedigreeRegistryNumber; }
			set { pedigreeRegistryNumber = value; }
		}
		/// <summary>
		/// 初勝利を挙げた「馬名」に関する情報を取得・設定します。
		/// </summary>
		public string HorseName
		{
			get { return horseName; }
			set { horseName = value; }
		}
	}
}
