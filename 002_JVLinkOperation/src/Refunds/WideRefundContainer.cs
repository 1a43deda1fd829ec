/*
 * Parses one 16-character wide payout record into a horse number pair, a payout amount and a
 * popularity rank, or holds those values when given directly. The string constructor passes the
 * record to SetValues. SetValues rejects any other length and reads the fields from Shift-JIS
 * bytes with ExtractOperation. It purges the extractor and then assigns all three fields.
 * Unreadable numeric fields end up as 0 rather than raising an error.
 */
using System;
using System.Text;
using JVLinkOperation.Extract;
using JVLinkOperation.NumberCombination;

namespace JVLinkOperation.Refunds
{
	/// <summary>
	/// ワイドの払戻を管理するクラスです。
	/// </summary>
	public class WideRefundContainer
	{
		/// <summary>
		/// dataの最大長。
		/// </summary>
		private const int
			DATA_LENGTH = 16;

		/// <summary>
		/// 数値組み合わせです。
		/// </summary>
		private NumberCombination2
			wideNumberCombination;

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
		public WideRefundContainer()
		{
		}

		/// <summary>
		/// 値を設定してオブジェクトを生成します。
		/// </summary>
		/// <param name="wideNumberCombination">数値組み合わせ。</param>
		/// <param name="refund">払戻。</param>
		/// <param name="popularRanking">払戻順位。</param>
		public WideRefundContainer(
			NumberCombination2 wideNumberCombination,
			int refund,
			int popularRanking)
		{
			this.wideNumberCombination = wideNumberCombination;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		/// <summary>
		/// dataの値よりオブジェクトを生成します。
		/// </summary>
		/// <param name="data">ワイドデータ。</param>
		public WideRefundContainer(
			string data)
		{
			this.SetValues(data);
		}

		/// <summary>
		/// dataより値を設定します。
		/// </summary>
		/// <param name="data">ワイドデータ。</param>
		private void SetValues(
			string data)
		{
			// Only an exact length of 16 passes, and a null data throws NullReferenceException
			// here. Characters are counted while fields are cut from bytes, and these agree only
			// for single-byte content.
			if (data.Length != DATA_LENGTH)
			{
				throw new Exceptions.DataLengthNotMatchException(
					string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}", DATA_LENGTH, data));
			}

			// Stays in place when the pair below cannot be built, so WideNumberCombination is not
			// null after parsing.
			NumberCombination2
				numberCombination = new NumberCombination2();

			// Start at 0 so that a failed parse leaves 0.
			int
				refund = 0,
				popularRanking = 0;

			ExtractOperation
				extract = new ExtractOperation(Encoding.GetEncoding("Shift-JIS").GetBytes(data));

			try
			{
				int
					number1, number2;

				// Horse numbers sit in positions 1-2 and 3-4; the payout takes 5-13 and the rank
				// 14-16, filling all 16 positions.
				int.TryParse(extract.Extract(1, 2), out number1);
				int.TryParse(extract.Extract(3, 2), out number2);

				try
				{
					// A rejected pair raises an exception that is swallowed here, and the empty
					// pair above is kept.
					numberCombination = new NumberCombination2(number1, number2, NumberCombination2.EnumerationTicketClassification.Quinella, true);
				}
				catch { }

				// Nine digits are at most 999,999,999, which fits in int, so TryParse fails here
				// only on non-numeric text. For example, "000000150" gives 150, and a blank field
				// gives 0.
				int.TryParse(extract.Extract(5, 9), out refund);
				int.TryParse(extract.Extract(14, 3), out popularRanking);
			}
			finally
			{
				// Runs whether or not the reads above threw, so the extractor is purged either
				// way.
				extract.Purge();
			}

			// Assigned only after every field has been read, so a throw leaves no partly filled
			// object behind.
			this.wideNumberCombination = numberCombination;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		/// <summary>
		/// 数値組み合わせです。
		/// </summary>
		public NumberCombination2
			WideNumberCombination
		{
			get
			{
				return this.wideNumberCombination;
			}

			set
			{
				this.wideNumberCombination = value;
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
			public class WideRefundExceptions
				: Exception
			{
				/// <summary>
				/// 空のオブジェクトを生成します。
				/// </summary>
				public WideRefundExceptions()
				{
				}

				/// <summary>
				/// エラーメッセージを設定してオブジェクトを生成します。
				/// </summary>
				/// <param name="message">エラーメッセージ。</param>
				public WideRefundExceptions(
					string message)
					: base(message)
				{
				}
			}

			/// <summary>
			/// 指定されたデータの長さが規定値と一致しません。
			/// </summary>
			public class DataLengthNotMatchException
				: WideRefundExceptions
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
