/*
 * A plain mutable record of a horse's run in a race on a first-riding day: which race it was, the
 * horse, its final placing and its abnormality code. Every property reads and writes its backing
 * field directly, with no validation or conversion. Unset ints read as 0, unset strings and the
 * course read as null, and an unset date reads as DateTime.MinValue.
 */
using System;

namespace JVLinkOperation
{
	/// <summary>
	/// 初騎乗日馬情報のクラスです。この情報から初騎乗日競争コンテナクラスを使ってデータベース検索が可能です。
	/// </summary>
	public class FirstRidingHorseInformationContainer
	{
		private DateTime raceDate;
		/// <summary>
		/// Holds the reference it is given, so changes made through that same object show here too.
		/// </summary>
		private RaceLocationContainer raceLocation;
		/// <summary>
		/// Stored as a plain int; no time format is enforced here.
		/// </summary>
		private int raceTime;
		private int raceDay;
		private int raceNumber;
		private int startedHorseCount;
		/// <summary>
		/// Kept as text, so any leading zeros stay as given.
		/// </summary>
		private string pedigreeRegistryNumber;
		private string horseName;
		/// <summary>
		/// Defaults to 0 until set, and nothing here tells an unset value apart from a real 0.
		/// </summary>
		private int finalRanking;
		/// <summary>
		/// Raw code text that is never parsed; the code ranges listed on its property give its
		/// meaning.
		/// </summary>
		private string abnormalClassificationCode;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FirstRidingHorseInformationContainer()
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
		/// 馬名の半角カタカナ文字列に対するアクセサメソッドです。
		/// </summary>
		public string HorseName
		{
			get { return horseName; }
			set { horseName = value; }
		}
		/// <summary>
		/// 確定着順に対するアクセサメソッドです。
		/// </summary>
		public int FinalRanking
		{
			get { return finalRanking; }
			set { finalRanking = value; }
		}
		/// <summary>
		/// 異常区分コードの文字列に対するアクセサメソッドです。それぞれの定義に関しては、添付のファイルを参考にしてください。
		/// </summary>
		/// <remarks>
		/// ＜異常区分コード＞
		/// 『裏技テキストファイル』
		/// ■ファイル名：JVData_Struct.txt
		/// ■4.4時系列順コンテンツファイル仕様(JV-Data)p.Ⅳ-87
		///
		/// ・0:異常無し｛01～09：出走、10：降着、20～22：タイム非計測馬、25～27：タイム非計測馬、30～31,33～37：競走除外、40～44：出走取消
		/// ・50～54,56～58：発走除外、60： 出走取消（発売なし）｝
		/// </remarks>
		public string AbnormalClassificationCode
		{
			get { return abnormalClassificationCode; }
			set { abnormalClassificationCode = value; }
		}
	}
}
