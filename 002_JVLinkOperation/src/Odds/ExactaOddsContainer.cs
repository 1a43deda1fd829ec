/*
 * Parses one 13-character exacta odds record into an ordered number pair, an odds value and a
 * favourite ranking, or stores those parts when given directly. The string constructor delegates
 * to SetValues. SetValues rejects any other length, reads the fields from Shift-JIS bytes through
 * ExtractOperation, purges the extractor, and then commits all three results together.
 * ExactaOddsComparer sorts these objects by Odds.Odds.
 */
using System;
using System.Text;
using JVLinkOperation.Extract;
using JVLinkOperation.NumberCombination;

namespace JVLinkOperation.Odds
{
	/// <summary>
	/// 馬単勝式のオッズを管理するクラスです。
	/// </summary>
	public class ExactaOddsContainer
	{
		/// <summary>
		/// dataの最大長。
		/// </summary>
		private const int
			DATA_LENGTH = 13;

		/// <summary>
		/// 数値組み合わせです。
		/// </summary>
		private NumberCombination2
			numberCombination;

		/// <summary>
		/// オッズです。
		/// </summary>
		private OddsContainer
			odds;

		/// <summary>
		/// 人気順です。
		/// </summary>
		private FavoriteRankingContainer
			favoriteRanking;

		/// <summary>
		/// 空のオブジェクトを生成します。
		/// </summary>
		public ExactaOddsContainer()
		{
		}

		/// <summary>
		/// 値を設定してオブジェクトを生成します。
		/// </summary>
		/// <param name="numberCombination">数値組み合わせ。</param>
		/// <param name="odds">オッズ。</param>
		/// <param name="favoriteRanking">人気順。</param>
		public ExactaOddsContainer(
			NumberCombination2 numberCombination,
			OddsContainer odds,
			FavoriteRankingContainer favoriteRanking)
		{
			this.numberCombination = numberCombination;
			this.odds = odds;
			this.favoriteRanking = favoriteRanking;
		}

		/// <summary>
		/// dataの値よりオブジェクトを生成します。
		/// </summary>
		/// <param name="data">馬単オッズデータ。</param>
		public ExactaOddsContainer(
			string data)
		{
			this.SetValues(data);
		}

		/// <summary>
		/// dataより値を設定します。
		/// </summary>
		/// <param name="data">馬単オッズデータ。</param>
		private void SetValues(
			string data)
		{
			// The length must match exactly, and a null data fails here with
			// NullReferenceException. The count is in characters while the fields are taken from
			// bytes, and the two agree only when the record holds single-byte characters.
			if (data.Length != DATA_LENGTH)
			{
				throw new Exceptions.DataLengthNotMatchException(
					string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}", DATA_LENGTH, data));
			}

			// Kept as the result when the pair below cannot be built, so NumberCombination stays
			// non-null.
			NumberCombination2
				numberCombination = new NumberCombination2();

			OddsContainer
				odds;

			FavoriteRankingContainer
				favoriteRanking;

			ExtractOperation
				extract = new ExtractOperation(Encoding.GetEncoding("Shift-JIS").GetBytes(data));

			try
			{
				int
					number1, number2;

				// Two-digit horse numbers fill positions 1-2 and 3-4. Unparseable text leaves 0.
				// With 5+6 for odds and 11+3 for the ranking, the spans cover all 13 positions.
				int.TryParse(extract.Extract(1, 2), out number1);
				int.TryParse(extract.Extract(3, 2), out number2);

				try
				{
					// An exception from NumberCombination2 is discarded here, and the empty pair
					// declared above remains.
					numberCombination = new NumberCombination2(number1, number2, NumberCombination2.EnumerationTicketClassification.Quinella, false);
				}
				catch { }

				// Six digits of odds, divided by ten inside OddsContainer. "001234" becomes 123.4
				// with status Normal, and "000000" becomes NoBet with 0.0.
				odds = new OddsContainer(extract.Extract(5, 6));
				favoriteRanking = new FavoriteRankingContainer(extract.Extract(11, 3));
			}
			finally
			{
				// Purges the extractor whether parsing finished or threw.
				extract.Purge();
			}

			// Reached only when all fields parsed, so an exception earlier leaves none of these
			// assignments made.
			this.numberCombination = numberCombination;
			this.odds = odds;
			this.favoriteRanking = favoriteRanking;
		}

		/// <summary>
		/// 数値組み合わせです。
		/// </summary>
		public NumberCombination2
			NumberCombination
		{
			get
			{
				return this.numberCombination;
			}

			set
			{
				this.numberCombination = value;
			}
		}

		/// <summary>
		/// オッズを取得・設定します。
		/// </summary>
		public OddsContainer
			Odds
		{
			get
			{
				return this.odds;
			}

			set
			{
				this.odds = value;
			}
		}

		/// <summary>
		/// 人気順を取得・設定します。
		/// </summary>
		public FavoriteRankingContainer
			FavoriteRanking
		{
			get
			{
				return favoriteRanking;
			}

			set
			{
				this.favoriteRanking = value;
			}
		}

		#region 独自エラークラスです。
		/// <summary>
		/// 独自エラークラスのための空クラスです。
		/// </summary>
		public class Exceptions
		{
			/// <summary>
			/// 独自エラークラスです。
			/// </summary>
			public class ExactaOddsExceptions
				: Exception
			{
				/// <summary>
				/// 空のオブジェクトを生成します。
				/// </summary>
				public ExactaOddsExceptions()
				{
				}

				/// <summary>
				/// エラーメッセージを設定してオブジェクトを生成します。
				/// </summary>
				/// <param name="message">エラーメッセージ。</param>
				public ExactaOddsExceptions(
					string message)
					: base(message)
				{
				}
			}

			/// <summary>
			/// 指定されたデータの長さが規定値と一致しません。
			/// </summary>
			public class DataLengthNotMatchException
				: ExactaOddsExceptions
			{
				/// <summary>
				/// エラーメッセージです。
				/// </summary>
				public const string
					MESSAGE = "データ長が規定値と一致しません。";

				/// <summary>
				/// 空のオブジェクトを生成します。
				/// </summary>
				public DataLengthNotMatchException()
					: base(MESSAGE)
				{
				}

				/// <summary>
				/// エラーメッセージを設定してオブジェクトを生成します。
				/// </summary>
				/// <param name="message">エラーメッセージ。</param>
				public DataLengthNotMatchException(
					string message)
					: base(message)
				{
				}
			}
		} 
		#endregion
	}
}
