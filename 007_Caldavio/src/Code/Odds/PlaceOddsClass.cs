/*
 * Parses one 12-character place odds record into a horse number, a lowest and a highest odds value
 * and a favourite ranking, or holds those parts when they are passed in directly. The string
 * constructor calls SetValues. SetValues checks the length, encodes the text as Shift-JIS and cuts
 * fields with ExtractOperation, then writes all four fields together. Both odds fields are turned
 * into a number and a status by OddsClass.
 */
using System;
using Caldavio.Code.Odds;
using JVLinkOperation.Extract;

namespace Caldavio.Code.Odds
{
	/// <summary>
	/// 複勝オッズデータクラス
	/// </summary>
	public class PlaceOddsClass
	{
		public class Exceptions
		{
			/// <summary>
			/// Common base for this class's errors, letting callers catch all of them through one
			/// type.
			/// </summary>
			public class PlaceOddsExceptions : JVExceptions.Exception.ExceptionClass
			{
				public PlaceOddsExceptions() : base() {}
				public PlaceOddsExceptions(string message) : base(message) {}
			}

			public class DataLengthNotMatchException : PlaceOddsExceptions
			{
				/// <summary>
				/// Used only by the parameterless constructor; SetValues supplies a message with
				/// the expected length and the data it rejected.
				/// </summary>
				public const string MESSAGE = "データ長が規定値と一致しません。";
				public DataLengthNotMatchException() : base(MESSAGE) {}
				public DataLengthNotMatchException(string message) : base(message) {}
			}

		}

		/// <summary>
		/// The fields fill the record exactly: horse number 2 chars, lowest odds 4 chars from
		/// position 3, highest odds 4 chars from position 7, ranking 2 chars from position 11,
		/// 2+4+4+2 = 12.
		/// </summary>
		private const int DATA_LENGTH = 12;

		private int horseNumber;
		private OddsClass minOdds;
		private OddsClass maxOdds;
		private FavoriteRankingClass favoriteRanking;

		#region コンストラクタ

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		public PlaceOddsClass()
		{
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="horseNumber">馬番</param>
		/// <param name="minOdds">最低オッズ</param>
		/// <param name="maxOdds">最大オッズ</param>
		/// <param name="favoriteRanking">人気順位</param>
		public PlaceOddsClass(int horseNumber, OddsClass minOdds, OddsClass maxOdds, 
			FavoriteRankingClass favoriteRanking)
		{
			this.horseNumber = horseNumber;
			this.minOdds = minOdds;
			this.maxOdds = maxOdds;
			this.favoriteRanking = favoriteRanking;
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="data">データ</param>
		public PlaceOddsClass(string data)
		{
			// Input of any other length throws DataLengthNotMatchException, so no object comes
			// back.
			this.SetValues(data);
		}

		#endregion

		/// <summary>
		/// 各ﾌﾟﾛﾊﾟﾃｨにﾃﾞｰﾀをｾｯﾄする
		/// </summary>
		/// <param name="data">ﾃﾞｰﾀ</param>
		private void SetValues(string data)
		{
			// 例外をﾁｪｯｸ
			if (data.Length != DATA_LENGTH) {
				string message = string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}",
					DATA_LENGTH, data);
				// The length is checked in characters but the fields are cut from Shift-JIS bytes,
				// so the positions hold only for one-byte characters.
				throw new Exceptions.DataLengthNotMatchException(message);
			}

			// 各値初期化
			int horseNumber = 0;
			// OddsClass divides each 4-character text by ten, so "0015" becomes 1.5 and "0032"
			// becomes 3.2; all zeros give odds 0 with status NoBet.
			OddsClass minOdds;
			OddsClass maxOdds;
			FavoriteRankingClass favoriteRanking;

			// ﾊﾞｲﾄ配列に変換
			byte[] byteArray = System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(data);

			// 切り出し用のｸﾗｽを作成
			ExtractOperation extractClass = new ExtractOperation(byteArray);

			// 馬番
			try {
				// A horse number that fails to parse leaves 0, and the odds and ranking are still
				// read.
				horseNumber = Convert.ToInt32(extractClass.Extract(1, 2));
			} catch {}

			// 最小オッズ
			minOdds = new OddsClass(extractClass.Extract(3, 4));

			// 最大オッズ
			maxOdds = new OddsClass(extractClass.Extract(7, 4));

			// 人気順位
			favoriteRanking = new FavoriteRankingClass(extractClass.Extract(11, 2));


			// 変数に代入
			this.horseNumber = horseNumber;
			// The fields are set only here, after every part is built, so an exception during
			// extraction leaves them unset.
			this.minOdds = minOdds;
			this.maxOdds = maxOdds;
			this.favoriteRanking = favoriteRanking;
		}

		/// <summary>
		/// 馬番
		/// </summary>
		public int HorseNumber
		{
			get
			{
				return horseNumber;
			}
			set
			{
				horseNumber = value;
			}
		}

		/// <summary>
		/// 最低オッズ
		/// </summary>
		public OddsClass MinOdds
		{
			get
			{
				return minOdds;
			}
			set
			{
				minOdds = value;
			}
		}

		/// <summary>
		/// 最大オッズ
		/// </summary>
		public OddsClass MaxOdds
		{
			get
			{
				return maxOdds;
			}
			set
			{
				maxOdds = value;
			}
		}

		/// <summary>
		/// 人気順位
		/// </summary>
		public FavoriteRankingClass FavoriteRanking
		{
			get
			{
				return favoriteRanking;
			}
			set
			{
				favoriteRanking = value;
			}
		}

	}
}
