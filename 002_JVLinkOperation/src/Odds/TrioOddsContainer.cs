/*
 * Parses one 15-character trio odds record into three horse numbers, an odds value and a favourite
 * ranking, or stores those parts when given directly. The string constructor calls SetValues,
 * which enforces the length and reads fields from Shift-JIS bytes via ExtractOperation. It purges
 * the extractor in a finally block and commits the fields together at the end. TrioOddsComparer
 * sorts these objects by Odds.Odds.
 */
using System;
using System.Text;
using JVLinkOperation.Extract;
using JVLinkOperation.NumberCombination;

namespace JVLinkOperation.Odds
{
	/// <summary>
	/// 三連複式のオッズを管理するクラスです。
	/// </summary>
	public class TrioOddsContainer
	{
		/// <summary>
		/// dataの最大長。
		/// </summary>
		private const int
			DATA_LENGTH = 15;

		/// <summary>
		/// 数値組み合わせです。
		/// </summary>
		private NumberCombination3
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
		public TrioOddsContainer()
		{
		}

		/// <summary>
		/// 値を設定してオブジェクトを生成します。
		/// </summary>
		/// <param name="numberCombination">数値組み合わせ。</param>
		/// <param name="odds">オッズ。</param>
		/// <param name="favoriteRanking">人気順。</param>
		public TrioOddsContainer(
			NumberCombination3 numberCombination,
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
		/// <param name="data">三連複オッズデータ。</param>
		public TrioOddsContainer(
			string data)
		{
			this.SetValues(data);
		}

		/// <summary>
		/// dataより値を設定します。
		/// </summary>
		/// <param name="data">三連複オッズデータ。</param>
		private void SetValues(
			string data)
		{
			// The record must be exactly 15 characters; a null data throws NullReferenceException
			// here. The length is counted in characters and the fields in bytes, and both agree
			// only for single-byte text.
			if (data.Length != DATA_LENGTH)
			{
				throw new Exceptions.DataLengthNotMatchException(
					string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}", DATA_LENGTH, data));
			}

			// Fallback combination kept when the three numbers below are rejected, so
			// NumberCombination is not left null.
			NumberCombination3
				numberCombination = new NumberCombination3();

			OddsContainer
				odds;

			FavoriteRankingContainer
				favoriteRanking;

			ExtractOperation
				extract = new ExtractOperation(Encoding.GetEncoding("Shift-JIS").GetBytes(data));

			try
			{
				int
					number1, number2, number3;

				// Three two-digit numbers take positions 1-2, 3-4 and 5-6, and unparseable text
				// gives 0. Odds at 7-12 and ranking at 13-15 fill the remaining positions.
				int.TryParse(extract.Extract(1, 2), out number1);
				int.TryParse(extract.Extract(3, 2), out number2);
				int.TryParse(extract.Extract(5, 2), out number3);

				try
				{
					// Exceptions from NumberCombination3 are swallowed, and the empty combination
					// above is used instead.
					numberCombination = new NumberCombination3(number1, number2, number3, false);
				}
				catch { }

				// Six odds digits divided by ten by OddsContainer, so "002405" becomes 240.5 with
				// status Normal, and "000000" becomes NoBet with 0.0.
				odds = new OddsContainer(extract.Extract(7, 6));
				favoriteRanking = new FavoriteRankingContainer(extract.Extract(13, 3));
			}
			finally
			{
				// Purges the extractor on both the normal and the exception path.
				extract.Purge();
			}

			// The fields change only if every part above was read, so a failed parse leaves the
			// object without partial values.
			this.numberCombination = numberCombination;
			this.odds = odds;
			this.favoriteRanking = favoriteRanking;
		}

		/// <summary>
		/// 数値組み合わせです。
		/// </summary>
		public NumberCombination3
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
			public class TrioOddsExceptions
				: Exception
			{
				/// <summary>
				/// 空のオブジェクトを生成します。
				/// </summary>
				public TrioOddsExceptions()
				{
				}

				/// <summary>
				/// エラーメッセージを設定してオブジェクトを生成します。
				/// </summary>
				/// <param name="message">エラーメッセージ。</param>
				public TrioOddsExceptions(
					string message)
					: base(message)
				{
				}
			}

			/// <summary>
			/// 指定されたデータの長さが規定値と一致しません。
			/// </summary>
			public class DataLengthNotMatchException
				: TrioOddsExceptions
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
