using System;
using System.Text;
using JVLinkOperation.Extract;

namespace JVLinkOperation.Odds
{
	/// <summary>
	/// 単勝のオッズを管理するクラスです。
	/// </summary>
	public class WinOddsContainer
	{
		/// <summary>
		/// dataの最大長。
		/// </summary>
		private const int
			DATA_LENGTH = 8;

		/// <summary>
		/// 馬番です。
		/// </summary>
		private int
			horseNumber;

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
		public WinOddsContainer()
		{
		}

		/// <summary>
		/// 値を設定してオブジェクトを生成します。
		/// </summary>
		/// <param name="horseNumber">馬番。</param>
		/// <param name="odds">オッズ。</param>
		/// <param name="favoriteRanking">人気順。</param>
		public WinOddsContainer(
			int horseNumber,
			OddsContainer odds,
			FavoriteRankingContainer favoriteRanking)
		{
			this.horseNumber = horseNumber;
			this.odds = odds;
			this.favoriteRanking = favoriteRanking;
		}

		/// <summary>
		/// dataの値よりオブジェクトを生成します。
		/// </summary>
		/// <param name="data">単勝オッズデータ。</param>
		public WinOddsContainer(
			string data)
		{
			this.SetValues(data);
		}

		/// <summary>
		/// dataより値を設定します。
		/// </summary>
		/// <param name="data">単勝オッズデータ。</param>
		private void SetValues(
			string data)
		{
			// The check counts characters, while the fields below are cut from the Shift-JIS
			// bytes, so the two agree only when every character encodes to one byte.
			if (data.Length != DATA_LENGTH)
			{
				throw new Exceptions.DataLengthNotMatchException(
					string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}", DATA_LENGTH, data));
			}

			int
				horseNumber = 0;

			OddsContainer
				odds;

			FavoriteRankingContainer
				favoriteRanking;

			// Layout of the 8 bytes: horse number at 1 (two digits), odds at 3 (four digits),
			// ranking at 7 (two digits). The widths 2+4+2 add up to DATA_LENGTH.
			ExtractOperation
				extract = new ExtractOperation(Encoding.GetEncoding("Shift-JIS").GetBytes(data));

			try
			{
				// A horse number that fails to parse stays 0.
				int.TryParse(extract.Extract(1, 2), out horseNumber);
				// The odds text is scaled by ten, so "0123" becomes 12.3.
				odds = new OddsContainer(extract.Extract(3, 4));
				favoriteRanking = new FavoriteRankingContainer(extract.Extract(7, 2));
			}
			finally
			{
				// Purge runs whether or not extraction throws.
				extract.Purge();
			}

			// Fields are assigned only after parsing finishes, so an exception above leaves this
			// object's fields untouched.
			this.horseNumber = horseNumber;
			this.odds = odds;
			this.favoriteRanking = favoriteRanking;
		}

		/// <summary>
		/// 馬番を取得・設定します。
		/// </summary>
		public int
			HorseNumber
		{
			get
			{
				return this.horseNumber;
			}

			set
			{
				this.horseNumber = value;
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
				favoriteRanking = value;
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
			public class WinOddsExceptions
				: Exception
			{
				/// <summary>
				/// 空のオブジェクトを生成します。
				/// </summary>
				public WinOddsExceptions()
				{
				}

				/// <summary>
				/// エラーメッセージを設定してオブジェクトを生成します。
				/// </summary>
				/// <param name="message">エラーメッセージ。</param>
				public WinOddsExceptions(
					string message)
					: base(message)
				{
				}
			}

			/// <summary>
			/// 指定されたデータの長さが規定値と一致しません。
			/// </summary>
			public class DataLengthNotMatchException
				: WinOddsExceptions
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
