/*
 * Parses one 19-character trifecta refund record into a three-horse combination, a refund amount
 * and a popularity ranking, or holds those parts when they are passed in directly. The string
 * constructor calls SetValues. SetValues checks the length, encodes the text as Shift-JIS and cuts
 * fields with ExtractOperation, then assigns the fields together. Each numeric field is parsed on
 * its own, so one bad field does not stop the others.
 */
using System;
using JVLinkOperation.Extract;
using Caldavio.Code.NumberCombination;

namespace Caldavio.Code.Refunds
{
	/// <summary>
	/// ｽﾘｰﾁｬﾝ返還データｸﾗｽ
	/// </summary>
	public class TrifectaRefundClass
	{
		public class Exceptions
		{
			/// <summary>
			/// Common base for this class's errors, so callers can catch all of them through one
			/// type.
			/// </summary>
			public class TrifectaRefundExceptions : JVExceptions.Exception.ExceptionClass
			{
				public TrifectaRefundExceptions() : base() {}
				public TrifectaRefundExceptions(string message) : base(message) {}
			}

			public class DataLengthNotMatchException : TrifectaRefundExceptions
			{
				/// <summary>
				/// Used only by the parameterless constructor; SetValues gives a message with the
				/// expected length and the rejected data.
				/// </summary>
				public const string MESSAGE = "データ長が規定値と一致しません。";
				public DataLengthNotMatchException() : base(MESSAGE) {}
				public DataLengthNotMatchException(string message) : base(message) {}
			}

		}
		/// <summary>
		/// Fields fill the record exactly: three 2-character horse numbers, a 9-character refund
		/// from position 7 and a 4-character ranking from position 16, 2+2+2+9+4 = 19.
		/// </summary>
		private const int DATA_LENGTH = 19;

		private NumberCombination3Class trifectaNumberCombination;
		private int refund;
		private int popularRanking;

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		public TrifectaRefundClass()
		{
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="trifectaNumberCombination">ｽﾘｰﾁｬの組み合わせ>
		/// <param name="refund">返還金</param>
		/// <param name="popularRanking">人気順位</param>
		public TrifectaRefundClass(NumberCombination3Class trifectaNumberCombination, int refund, int popularRanking)
		{
			this.trifectaNumberCombination = trifectaNumberCombination;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="data">データ</param>
		public TrifectaRefundClass(string data)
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
				// The check counts characters, but extraction is on Shift-JIS bytes, so positions
				// stay correct only for one-byte characters.
				string message = string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}",
					DATA_LENGTH, data);
				throw new Exceptions.DataLengthNotMatchException(message);
			}

			// 各値初期化
			NumberCombination3Class trifectaNumberCombination = new NumberCombination3Class();
			// Zero is what refund and ranking keep when their text fails to parse.
			int refund = 0;
			int popularRanking = 0;


			// ﾊﾞｲﾄ配列に変換
			byte[] byteArray = System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(data);

			// 切り出し用のｸﾗｽを作成
			ExtractOperation extractClass = new ExtractOperation(byteArray);

			// 3連単の組み合わせ
			try {
				int firstPlaceHorseNumber = Convert.ToInt32(extractClass.Extract(1, 2));
				int secondPlaceHorseNumber = Convert.ToInt32(extractClass.Extract(3, 2));
				int thirdPlaceHorseNumber = Convert.ToInt32(extractClass.Extract(5, 2));
				// The combination is built with false as the last argument, where TrioRefundClass
				// passes true; if any of the three numbers fails to parse, the empty combination
				// created above is kept.
				trifectaNumberCombination = new NumberCombination3Class(
					firstPlaceHorseNumber, secondPlaceHorseNumber, thirdPlaceHorseNumber, false);
			} catch {}

			// 返還金
			try {
				// Nine digits top out at 999,999,999, below int.MaxValue of 2,147,483,647, so any
				// nine-digit value fits; "000012340" gives 12340.
				refund = Convert.ToInt32(extractClass.Extract(7, 9));
			} catch {}

			// 人気順
			try {
				popularRanking = Convert.ToInt32(extractClass.Extract(16, 4));
			} catch {}


			// 変数に代入
			this.trifectaNumberCombination = trifectaNumberCombination;
			// Fields are set only after every part is built, so an exception during extraction
			// leaves them unset.
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		/// <summary>
		/// ｽﾘｰﾁｬの組み合わせ
		/// </summary>
		public NumberCombination3Class TrifectaNumberCombination
		{
			get
			{
				return trifectaNumberCombination;
			}
			set
			{
				trifectaNumberCombination = value;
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
