/*
 * Parses one 16-character wide refund record into a two-horse combination, a refund amount and a
 * popularity ranking, or holds those parts when they are passed in directly. The string
 * constructor calls SetValues. SetValues rejects any other length, encodes the text as Shift-JIS
 * and cuts fields with ExtractOperation, then assigns them together. Each field is parsed in its
 * own try, so a bad field leaves only that value at its default.
 */
using System;
using JVLinkOperation.Extract;
using Caldavio.Code.NumberCombination;

namespace Caldavio.Code.Refunds
{
	/// <summary>
	/// ﾜｲﾄﾞ返還データｸﾗｽ
	/// </summary>
	public class WideRefundClass
	{
		public class Exceptions
		{
			/// <summary>
			/// Common base for this class's errors, so callers can catch them by one type.
			/// </summary>
			public class WideRefundExceptions : JVExceptions.Exception.ExceptionClass
			{
				public WideRefundExceptions() : base() {}
				public WideRefundExceptions(string message) : base(message) {}
			}

			public class DataLengthNotMatchException : WideRefundExceptions
			{
				/// <summary>
				/// Used only by the parameterless constructor; SetValues gives its own message with
				/// the expected length and the rejected data.
				/// </summary>
				public const string MESSAGE = "データ長が規定値と一致しません。";
				public DataLengthNotMatchException() : base(MESSAGE) {}
				public DataLengthNotMatchException(string message) : base(message) {}
			}

		}
		/// <summary>
		/// Fields fill the record exactly: two 2-character horse numbers, a 9-character refund from
		/// position 5 and a 3-character ranking from position 14, 2+2+9+3 = 16.
		/// </summary>
		private const int DATA_LENGTH = 16;

		private NumberCombination2Class wideNumberCombination;
		private int refund;
		private int popularRanking;

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		public WideRefundClass()
		{
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="wideNumberCombination">ﾜｲﾄﾞの組み合わせ>
		/// <param name="refund">返還金</param>
		/// <param name="popularRanking">人気順位</param>
		public WideRefundClass(NumberCombination2Class wideNumberCombination, int refund, int popularRanking)
		{
			this.wideNumberCombination = wideNumberCombination;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="data">データ</param>
		public WideRefundClass(string data)
		{
			// Any other length throws DataLengthNotMatchException, so no object is produced.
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
				// The check counts characters but extraction works on Shift-JIS bytes, so
				// positions hold only for one-byte characters.
				string message = string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}",
					DATA_LENGTH, data);
				throw new Exceptions.DataLengthNotMatchException(message);
			}

			// 各値初期化
			NumberCombination2Class wideNumberCombination = new NumberCombination2Class();
			// Zero is kept when the refund or ranking text fails to parse.
			int refund = 0;
			int popularRanking = 0;

			// ﾊﾞｲﾄ配列に変換
			byte[] byteArray = System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(data);

			// 切り出し用のｸﾗｽを作成
			ExtractOperation extractClass = new ExtractOperation(byteArray);

			// ﾜｲﾄﾞの組み合わせ
			try {
				int firstPlaceHorseNumber = Convert.ToInt32(extractClass.Extract(1, 2));
				int secondPlaceHorseNumber = Convert.ToInt32(extractClass.Extract(3, 2));
				// The pair uses the Quinella classification with true as the last argument, the
				// same call QuinellaOddsClass makes; if either number fails, the empty combination
				// created above stays.
				wideNumberCombination = new NumberCombination2Class(
					firstPlaceHorseNumber, secondPlaceHorseNumber, NumberCombination2Class.EnumerationTicketClassification.Quinella, true);
			} catch {}

			// 返還金
			try {
				// A nine-digit refund is at most 999,999,999, within int range; "000000210" gives
				// 210.
				refund = Convert.ToInt32(extractClass.Extract(5, 9));
			} catch {}

			// 人気順
			try {
				popularRanking = Convert.ToInt32(extractClass.Extract(14, 3));
			} catch {}


			// 変数に代入
			this.wideNumberCombination = wideNumberCombination;
			// Fields are assigned only after all parts are built, so an exception during
			// extraction leaves them unset.
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		/// <summary>
		/// ﾜｲﾄﾞの組み合わせ
		/// </summary>
		public NumberCombination2Class WideNumberCombination
		{
			get
			{
				return wideNumberCombination;
			}
			set
			{
				wideNumberCombination = value;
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
