using System;
using System.Text;
using JVLinkOperation.Extract;

namespace JVLinkOperation.Refunds
{
	/// <summary>
	/// 単勝の払戻を管理するクラスです。
	/// </summary>
	public class WinRefundContainer
	{
		/// <summary>
		/// dataの最大長。
		/// </summary>
		private const int
			DATA_LENGTH = 13;

		/// <summary>
		/// 馬番です。
		/// </summary>
		private int
			horseNumber;

		/// <summary>
		/// 払戻です。
		/// </summary>
		private int
			refund;

		/// <summary>
		/// 払戻順位です。
		/// </summary>
		private int
			popularRanking;

		/// <summary>
		/// 空のオブジェクトを生成します。
		/// </summary>
		public WinRefundContainer()
		{
		}

		/// <summary>
		/// 値を設定してオブジェクトを生成します。
		/// </summary>
		/// <param name="horseNumber">馬番。</param>
		/// <param name="refund">払戻。</param>
		/// <param name="popularRanking">払戻順位。</param>
		public WinRefundContainer(
			int horseNumber,
			int refund,
			int popularRanking)
		{
			this.horseNumber = horseNumber;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		/// <summary>
		/// dataの値よりオブジェクトを生成します。
		/// </summary>
		/// <param name="data">単勝データ。</param>
		public WinRefundContainer(
			string data)
		{
			this.SetValues(data);
		}

		/// <summary>
		/// dataより値を設定します。
		/// </summary>
		/// <param name="data">単勝データ。</param>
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
				horseNumber = 0,
				refund = 0,
				popularRanking = 0;

			// Layout of the 13 bytes: horse number at 1 (two digits), refund at 3 (nine digits),
			// ranking at 12 (two digits). The widths 2+9+2 add up to DATA_LENGTH.
			ExtractOperation
				extract = new ExtractOperation(Encoding.GetEncoding("Shift-JIS").GetBytes(data));

			try
			{
				// A field that fails to parse stays 0 instead of throwing.
				int.TryParse(extract.Extract(1, 2), out horseNumber);
				int.TryParse(extract.Extract(3, 9), out refund);
				int.TryParse(extract.Extract(12, 2), out popularRanking);
			}
			finally
			{
				// Purge runs whether or not extraction throws.
				extract.Purge();
			}

			// Fields are assigned only after parsing finishes, so an exception above leaves this
			// object's fields untouched.
			this.horseNumber = horseNumber;
			this.refund = refund;
			this.popularRanking = popularRanking;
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
		/// 払戻を取得・設定します。
		/// </summary>
		public int
			Refund
		{
			get
			{
				return this.refund;
			}

			set
			{
				this.refund = value;
			}
		}

		/// <summary>
		/// 払戻順位を取得・設定します。
		/// </summary>
		public int
			PopularRanking
		{
			get
			{
				return this.popularRanking;
			}

			set
			{
				this.popularRanking = value;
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
			public class WinRefundExceptions
				: Exception
			{
				/// <summary>
				/// 空のオブジェクトを生成します。
				/// </summary>
				public WinRefundExceptions()
				{
				}

				/// <summary>
				/// エラーメッセージを設定してオブジェクトを生成します。
				/// </summary>
				/// <param name="message">エラーメッセージ。</param>
				public WinRefundExceptions(
					string message)
					: base(message)
				{
				}
			}

			/// <summary>
			/// 指定されたデータの長さが規定値と一致しません。
			/// </summary>
			public class DataLengthNotMatchException
				: WinRefundExceptions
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
