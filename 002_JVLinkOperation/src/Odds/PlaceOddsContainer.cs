using System;
using System.Text;
using JVLinkOperation.Extract;

namespace JVLinkOperation.Odds
{
	/// <summary>
	/// 複勝のオッズを管理するクラスです。
	/// </summary>
	public class PlaceOddsContainer
	{
		/// <summary>
		/// dataの最大長。
		/// </summary>
		private const int
			DATA_LENGTH = 12;

		/// <summary>
		/// 馬番です。
		/// </summary>
		private int
			horseNumber;

		/// <summary>
		/// 最低オッズです。
		/// </summary>
		private OddsContainer
			minOdds;

		/// <summary>
		/// 最高オッズです。
		/// </summary>
		private OddsContainer
			maxOdds;

		/// <summary>
		/// 人気順です。
		/// </summary>
		private FavoriteRankingContainer
			favoriteRanking;

		/// <summary>
		/// 空のオブジェクトを生成します。
		/// </summary>
		public PlaceOddsContainer()
		{
		}

		/// <summary>
		/// 値を設定してオブジェクトを生成します。
		/// </summary>
		/// <param name="horseNumber">馬番。</param>
		/// <param name="minOdds">最低オッズ。</param>
		/// <param name="maxOdds">最高オッズ。</param>
		/// <param name="favoriteRanking">人気順。</param>
		public PlaceOddsContainer(
			int horseNumber,
			OddsContainer minOdds,
			OddsContainer maxOdds,
			FavoriteRankingContainer favoriteRanking)
		{
			this.horseNumber = horseNumber;
			this.minOdds = minOdds;
			this.maxOdds = maxOdds;
			this.favoriteRanking = favoriteRanking;
		}

		/// <summary>
		/// dataの値よりオブジェクトを生成します。
		/// </summary>
		/// <param name="data">複勝オッズデータ。</param>
		public PlaceOddsContainer(
			string data)
		{
			this.SetValues(data);
		}

		/// <summary>
		/// dataより値を設定します。
		/// </summary>
		/// <param name="data">複勝オッズデータ。</param>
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
				minOdds,
				maxOdds;

			FavoriteRankingContainer
				favoriteRanking;

			// Layout of the 12 bytes: horse number at 1 (two digits), lowest odds at 3 (four
			// digits), highest odds at 7 (four digits), ranking at 11 (two digits). The widths
			// 2+4+4+2 add up to DATA_LENGTH.
			ExtractOperation
				extract = new ExtractOperation(Encoding.GetEncoding("Shift-JIS").GetBytes(data));

			try
			{
				// A horse number that fails to parse stays 0.
				int.TryParse(extract.Extract(1, 2), out horseNumber);
				// Each odds value is in tenths, so "0015" gives 1.5, and each carries its own
				// status.
				minOdds = new OddsContainer(extract.Extract(3, 4));
				maxOdds = new OddsContainer(extract.Extract(7, 4));
				favoriteRanking = new FavoriteRankingContainer(extract.Extract(11, 2));
			}
			finally
			{
				// Purge runs whether or not extraction throws.
				extract.Purge();
			}

			// Fields are assigned only after parsing finishes, so an exception above leaves this
			// object's fields untouched.
			this.horseNumber = horseNumber;
			this.minOdds = minOdds;
			this.maxOdds = maxOdds;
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
		/// 最低オッズを取得・設定します。
		/// </summary>
		public OddsContainer
			MinOdds
		{
			get
			{
				return this.minOdds;
			}

			set
			{
				this.minOdds = value;
			}
		}

		/// <summary>
		/// 最高オッズを取得・設定します。
		/// </summary>
		public OddsContainer
			MaxOdds
		{
			get
			{
				return this.maxOdds;
			}

			set
			{
				this.maxOdds = value;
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
			public class PlaceOddsExceptions
				: Exception
			{
				/// <summary>
				/// 空のオブジェクトを生成します。
				/// </summary>
				public PlaceOddsExceptions()
				{
				}

				/// <summary>
				/// エラーメッセージを設定してオブジェクトを生成します。
				/// </summary>
				/// <param name="message">エラーメッセージ。</param>
				public PlaceOddsExceptions(
					string message)
					: base(message)
				{
				}
			}

			/// <summary>
			/// 指定されたデータの長さが規定値と一致しません。
			/// </summary>
			public class DataLengthNotMatchException
				: PlaceOddsExceptions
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
