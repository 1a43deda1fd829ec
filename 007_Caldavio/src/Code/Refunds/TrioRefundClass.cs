/*
 * Parses one 18-character trio refund record into a three-horse combination, a refund amount and a
 * popularity ranking, or holds those parts when they are passed in directly. The string
 * constructor runs SetValues. SetValues checks the length, encodes the text as Shift-JIS and
 * extracts fields with ExtractOperation, then stores them together. Each field is parsed in its
 * own try, so one unreadable field leaves only that value at its default.
 */
using System;
using JVLinkOperation.Extract;
using Caldavio.Code.NumberCombination;

namespace Caldavio.Code.Refunds
{
	/// <summary>
	/// 3連複返還データｸﾗｽ
	/// </summary>
	public class TrioRefundClass
	{
		public class Exceptions
		{
			/// <summary>
			/// Common base for this class's errors, so they can all be caught through one type.
			/// </summary>
			public class TrioRefundExceptions : JVExceptions.Exception.ExceptionClass
			{
				public TrioRefundExceptions() : base() {}
				public TrioRefundExceptions(string message) : base(message) {}
			}

			public class DataLengthNotMatchException : TrioRefundExceptions
			{
				/// <summary>
				/// Used only by the parameterless constructor; SetValues supplies a message with
				/// the expected length and the rejected data.
				/// </summary>
				public const string MESSAGE = "データ長が規定値と一致しません。";
				public DataLengthNotMatchException() : base(MESSAGE) {}
				public DataLengthNotMatchException(string message) : base(message) {}
			}

		}
		/// <summary>
		/// Fields fill the record exactly: three 2-character horse numbers, a 9-character refund
		/// from position 7 and a 3-character ranking from position 16, 2+2+2+9+3 = 18.
		/// </summary>
		private const int DATA_LENGTH = 18;

		private NumberCombination3Class trioNumberCombination;
		private int refund;
		private int popularRanking;

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		public TrioRefundClass()
		{
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="trioNumberCombination">3連複の組み合わせ>
		/// <param name="refund">返還金</param>
		/// <param name="popularRanking">人気順位</param>
		public TrioRefundClass(NumberCombination3Class trioNumberCombination, int refund, int popularRanking)
		{
			this.trioNumberCombination = trioNumberCombination;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="data">データ</param>
		public TrioRefundClass(string data)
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
				// Length is counted in characters while fields are cut from Shift-JIS bytes, so
				// they agree only for one-byte characters.
				string message = string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}",
					DATA_LENGTH, data);
				throw new Exceptions.DataLengthNotMatchException(message);
			}

			// 各値初期化
			NumberCombination3Class trioNumberCombination = new NumberCombination3Class();
			// Zero remains when the refund or ranking text fails to parse.
			int refund = 0;
			int popularRanking = 0;

			// ﾊﾞｲﾄ配列に変換
			byte[] byteArray = System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(data);

			// 切り出し用のｸﾗｽを作成
			ExtractOperation extractClass = new ExtractOperation(byteArray);

			// 3連複の組み合わせ
			try {
				int firstPlaceHorseNumber = Convert.ToInt32(extractClass.Extract(1, 2));
				int secondPlaceHorseNumber = Convert.ToInt32(extractClass.Extract(3, 2));
				int thirdPlaceHorseNumber = Convert.ToInt32(extractClass.Extract(5, 2));
				// The combination is built with true as the last argument; a parse failure in any
				// number keeps the empty combination created above.
				trioNumberCombination = new NumberCombination3Class(
					firstPlaceHorseNumber, secondPlaceHorseNumber, thirdPlaceHorseNumber, true);
			} catch {}

			// 返還金
			try {
				// A nine-digit refund is at most 999,999,999, which fits in int; "000004560" gives
				// 4560.
				refund = Convert.ToInt32(extractClass.Extract(7, 9));
			} catch {}

			// 人気順
			try {
				popularRanking = Convert.ToInt32(extractClass.Extract(16, 3));
			} catch {}


			// 変数に代入
			this.trioNumberCombination = trioNumberCombination;
			// All fields are written together after every part is built, so an exception during
			// extraction leaves them unset.
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		/// <summary>
		/// 3連複の組み合わせ
		/// </summary>
		public NumberCombination3Class TrioNumberCombination
		{
			get
			{
				return trioNumberCombination;
			}
			set
			{
				trioNumberCombination = value;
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
