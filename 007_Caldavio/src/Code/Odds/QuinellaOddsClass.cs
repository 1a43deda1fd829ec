/*
 * Parses one 13-character quinella odds record into a two-horse combination, an odds value and a
 * favourite ranking, or holds those parts when they are passed in directly. The string constructor
 * runs SetValues. SetValues rejects any other length, encodes the text as Shift-JIS and extracts
 * each field with ExtractOperation, then stores all three fields together. OddsClass turns the
 * odds text into a number and a status.
 */
using System;
using JVLinkOperation.Extract;
using Caldavio.Code.Odds;
using Caldavio.Code.NumberCombination;

namespace Caldavio.Code.Odds
{
	/// <summary>
	/// 馬連オッズデータクラス
	/// </summary>
	public class QuinellaOddsClass
	{
		public class Exceptions
		{
			/// <summary>
			/// Common base for this class's errors, so a caller can catch them all by one type.
			/// </summary>
			public class QuinellaOddsExceptions : JVExceptions.Exception.ExceptionClass
			{
				public QuinellaOddsExceptions() : base() {}
				public QuinellaOddsExceptions(string message) : base(message) {}
			}

			public class DataLengthNotMatchException : QuinellaOddsExceptions
			{
				/// <summary>
				/// Used only by the parameterless constructor; SetValues passes its own message
				/// with the expected length and the rejected data.
				/// </summary>
				public const string MESSAGE = "データ長が規定値と一致しません。";
				public DataLengthNotMatchException() : base(MESSAGE) {}
				public DataLengthNotMatchException(string message) : base(message) {}
			}
			
		}

		/// <summary>
		/// Fields fill the record exactly: two 2-character horse numbers, 6 characters of odds from
		/// position 5 and 3 characters of ranking from position 11, 2+2+6+3 = 13.
		/// </summary>
		private const int DATA_LENGTH = 13;

		private NumberCombination2Class numberCombination;
		private OddsClass odds;
		private FavoriteRankingClass favoriteRanking;

		#region コンストラクタ

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		public QuinellaOddsClass()
		{
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="numberCombination">組み合わせ></param>
		/// <param name="odds">オッズ</param>
		/// <param name="favoriteRanking">人気順位</param>
		public QuinellaOddsClass(NumberCombination2Class numberCombination, OddsClass odds,
			FavoriteRankingClass favoriteRanking)
		{
			this.numberCombination = numberCombination;
			this.odds = odds;
			this.favoriteRanking = favoriteRanking;
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="data">データ</param>
		public QuinellaOddsClass(string data)
		{
			// A wrong-length record throws DataLengthNotMatchException, so no object is returned
			// for it.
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
				// Length is counted in characters while extraction works on Shift-JIS bytes, so
				// the two match only while each character is a single byte.
				string message = string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}",
					DATA_LENGTH, data);
				throw new Exceptions.DataLengthNotMatchException(message);
			}

			// 各値初期化
			NumberCombination2Class numberCombination = new NumberCombination2Class();
			// OddsClass divides the 6-character text by ten, so "000456" becomes 45.6, and all
			// zeros give odds 0 with status NoBet.
			OddsClass odds;
			FavoriteRankingClass favoriteRanking;

			// ﾊﾞｲﾄ配列に変換
			byte[] byteArray = System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(data);

			// 切り出し用のｸﾗｽを作成
			ExtractOperation extractClass = new ExtractOperation(byteArray);


			// 組み合わせ
			try {
				int firstPlaceHorseNumber = Convert.ToInt32(extractClass.Extract(1, 2));
				int secondPlaceHorseNumber = Convert.ToInt32(extractClass.Extract(3, 2));
				// The pair is built with the Quinella classification and true as the last
				// argument; if either number fails to parse, the empty combination created above
				// is kept.
				numberCombination = new NumberCombination2Class(
					firstPlaceHorseNumber, secondPlaceHorseNumber,
					NumberCombination2Class.EnumerationTicketClassification.Quinella, true);
			} catch {}


			// オッズ
			odds = new OddsClass(extractClass.Extract(5, 6));

			// 人気順位
			favoriteRanking = new FavoriteRankingClass(extractClass.Extract(11, 3));


			// 変数に代入
			this.numberCombination = numberCombination;
			// Everything is assigned together after all parts exist, so an exception during
			// extraction leaves the fields unset.
			this.odds = odds;
			this.favoriteRanking = favoriteRanking;
		}

		/// <summary>
		/// 組み合わせ
		/// </summary>
		public NumberCombination2Class NumberCombination
		{
			get
			{
				return numberCombination;
			}
			set
			{
				numberCombination = value;
			}
		}

		/// <summary>
		/// オッズ
		/// </summary>
		public OddsClass Odds
		{
			get
			{
				return odds;
			}
			set
			{
				odds = value;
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
