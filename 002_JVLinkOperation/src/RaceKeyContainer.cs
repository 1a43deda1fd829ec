using System;

namespace JVLinkOperation
{
	/// <summary>
	/// レースを大まかに識別するのに使う情報(キー)を保持するクラスです。
	/// </summary>
	public class RaceKeyContainer
	{
		/// <summary>
		/// レース開催日です。
		/// </summary>
		private DateTime raceDate;
		/// <summary>
		/// レース開催場所です。
		/// </summary>
		private RaceLocationContainer raceLocation;
		/// <summary>
		/// レース番号です。
		/// </summary>
		private int raceNumber;
		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public RaceKeyContainer()
		{
		}
		/// <summary>
		/// 引数付きコンストラクタ
		/// </summary>
		/// <param name="raceDate">レース開催日</param>
		/// <param name="raceLocation">レース開催場所</param>
		/// <param name="raceNumber">レース番号</param>
		public RaceKeyContainer(DateTime raceDate, RaceLocationContainer raceLocation, int raceNumber)
		{
			this.raceDate = raceDate;
			this.raceLocation = raceLocation;
			this.raceNumber = raceNumber;
		}
		/// <summary>
		/// 引数付きコンストラクタ
		/// </summary>
		/// <param name="raceDate">レース開催日</param>
		/// <param name="raceLocation">レース開催場所</param>
		public RaceKeyContainer(DateTime raceDate, RaceLocationContainer raceLocation)
		{
			this.raceDate = raceDate;
			this.raceLocation = raceLocation;
		}
		/// <summary>
		/// DateTime型のレース開催日を取得・設定するメンバ変数です
		/// </summary>
		public DateTime RaceDate
		{
			set { raceDate = value; }
			get { return raceDate; }
		}
		/// <summary>
		/// RaceLocationContainer型のレース開催場所を取得・設定するメンバ変数です
		/// </summary>
		public RaceLocationContainer RaceLocation
		{
			set { raceLocation = value; }
			get { return raceLocation; }
		}
		/// <summary>
		/// int型のレース番号を取得・設定するメンバ変数です
		/// </summary>
		public int RaceNumber
		{
			set { raceNumber = value; }
			get { return raceNumber; }
		}
	}
}
