/*
 * Parses one 13-character win refund record into a horse number, a refund amount and a popularity
 * ranking, or holds those values when they are passed in directly. The string constructor calls
 * SetValues. SetValues checks the length, encodes the text as Shift-JIS and cuts three numeric
 * fields with ExtractOperation, parsing each on its own, then writes all three together.
 */
using System;
using JVLinkOperation.Extract;

namespace Caldavio.Code.Refunds
{
	/// <summary>
	/// 単勝返還データｸﾗｽ
	/// </summary>
	public class WinRefundClass
	{
		public class Exceptions
		{
			/// <summary>
			/// Common base for this class's errors, so all of them can be caught through one type.
			/// </summary>
			public class WinRefundExceptions : JVExceptions.Exception.ExceptionClass
			{
				public WinRefundExceptions() : base() {}
				public WinRefundExceptions(string message) : base(message) {}
			}

			public class DataLengthNotMatchException : WinRefundExceptions
			{
				/// <summary>
				/// Used only by the parameterless constructor; SetValues passes a message with the
				/// expected length and the rejected data.
				/// </summary>
				public const string MESSAGE = "データ長が規定値と一致しません。";
				public DataLengthNotMatchException() : base(MESSAGE) {}
				public DataLengthNotMatchException(string message) : base(message) {}
			}

		}
		/// <summary>
		/// Fields fill the record exactly: a 2-character horse number, a 9-character refund from
		/// position 3 and a 2-character ranking from position 12, 2+9+2 = 13.
		/// </summary>
		private const int DATA_LENGTH = 13;

		private int horseNumber;
		private int refund;
		private int popularRanking;

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		public WinRefundClass()
		{
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="horseNumber">馬番</param>
		/// <param name="refund">返還金</param>
		/// <param name="popularRanking">人気順位</param>
		public WinRefundClass(int horseNumber, int refund, int popularRanking)
		{
			this.horseNumber = horseNumber;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="data">データ</param>
		public WinRefundClass(string data)
		{
			// Any other length throws DataLengthNotMatchException, so no object is returned.
			this.SetValues(data);
		}

		/// <summary>
		/// 各ﾌﾟﾛﾊﾟﾃｨにﾃﾞｰﾀをｾｯﾄする
		/// </summary>
		/// <param name="data">ﾃﾞｰﾀ</param>
		private void SetValues(string data)
		{
			// 例外をﾁｪｯｸ
			if (data.Length != DATA_LENGTH) {
				// Length is counted in characters while fields come from Shift-JIS bytes, so the
				// positions match only for one-byte characters.
				string message = string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}",
					DATA_LENGTH, data);
				throw new Exceptions.DataLengthNotMatchException(message);
			}

			// 各値初期化
			int horseNumber = 0;
			// Each value stays 0 when its text fails to parse, independently of the others.
			int refund = 0;
			int popularRanking = 0;

			// ﾊﾞｲﾄ配列に変換
			byte[] byteArray = System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(data);

			// 切り出し用のｸﾗｽを作成
			ExtractOperation extractClass = new ExtractOperation(byteArray);

			// 馬番
			try {
				horseNumber = Convert.ToInt32(extractClass.Extract(1, 2));
			} catch {}

			// 返還金
			try {
				// Nine digits reach at most 999,999,999, inside int range; "000000350" gives 350.
				refund = Convert.ToInt32(extractClass.Extract(3, 9));
			} catch {}

			// 人気順
			try {
				popularRanking = Convert.ToInt32(extractClass.Extract(12, 2));
			} catch {}


			// 変数に代入
			this.horseNumber = horseNumber;
			// Fields are set together after all parsing, so an exception during extraction leaves
			// them unset.
			this.refund = refund;
			this.popularRanking = popularRanking;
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
		/// 返還金
		/// </summary>
		public int Refund
		{
			get
			{
				return refund;
			}
			set
			{
				refund = value;
			}
		}

		/// <summary>
		/// 人気順位
		/// </summary>
		public int PopularRanking
		{
			get
			{
				return popularRanking;
			}
			set
			{
				popularRanking = value;
			}
		}


	}
}
