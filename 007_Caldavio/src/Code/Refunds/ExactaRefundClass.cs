/*
 * Turns a 16-character refund entry into a pair of two-digit numbers, a nine-digit refund and a
 * three-digit popularity ranking, or takes those values directly. The string constructor calls
 * SetValues. SetValues validates the length, encodes the text as Shift-JIS bytes and pulls each
 * field out with ExtractOperation before storing the results.
 */
using System;
using System.Text;

namespace Caldavio.Code.Refunds
{

	public class ExactaRefundClass
	{
		public class Exceptions
		{
			public class ExactaRefundExceptions : JVExceptions.Exception.ExceptionClass
			{
				public ExactaRefundExceptions()
				{
				}

				public ExactaRefundExceptions(string message)
					: base(message)
				{
				}
			}
			public class DataLengthNotMatchException : ExactaRefundExceptions
			{
				public const string MESSAGE = "データ長が規定値と一致しません。";

				public DataLengthNotMatchException()
					: base(MESSAGE)
				{
				}

				public DataLengthNotMatchException(string message)
					: base(message)
				{
				}
			}
		}

		/// <summary>
		/// The widths 2+2+9+3 read in SetValues fill exactly this length.
		/// </summary>
		private const int DATA_LENGTH = 16;

		/// <summary>
		/// Null until it is set by a constructor or the setter; the string constructor always
		/// leaves a combination here, because SetValues begins with a default-constructed one.
		/// </summary>
		private NumberCombination.NumberCombination2Class exactaNumberCombination = null;
		private int refund = 0;
		private int popularRanking = 0;

		public ExactaRefundClass()
		{
		}

		public ExactaRefundClass(NumberCombination.NumberCombination2Class exactaNumberCombination, int refund, int popularRanking)
		{
			this.exactaNumberCombination = exactaNumberCombination;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		public ExactaRefundClass(string data)
		{
			SetValues(data);
		}

		private void SetValues(string data)
		{
			// Wrong-length input throws before anything is parsed, and the exception message
			// carries the expected length and the rejected text.
			if (data.Length != DATA_LENGTH)
			{
				string message = string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}", DATA_LENGTH, data);
				throw new ExactaRefundClass.Exceptions.DataLengthNotMatchException(message);
			}

			NumberCombination.NumberCombination2Class exactaNumberCombination = new NumberCombination.NumberCombination2Class();
			int refund = 0;
			int popularRanking = 0;

			byte[] bytes = Encoding.GetEncoding("Shift-JIS").GetBytes(data);
			JVLinkOperation.Extract.ExtractOperation extractClass = new JVLinkOperation.Extract.ExtractOperation(bytes);

			// Each field is parsed in its own try block with an empty catch, so an unconvertible
			// field keeps its starting value (0 for numbers, or the default-constructed
			// combination) without stopping the rest. For example, 0301000002500012 gives numbers
			// 3 and 1, refund 2500 and ranking 12.
			try
			{
				int firstHorseNumber = Convert.ToInt32(extractClass.Extract(1, 2));
				int secondHorseNumber = Convert.ToInt32(extractClass.Extract(3, 2));
				exactaNumberCombination = new NumberCombination.NumberCombination2Class(firstHorseNumber, secondHorseNumber, NumberCombination.NumberCombination2Class.EnumerationTicketClassification.Quinella, false);
			}
			catch
			{
			}

			try
			{
				refund = Convert.ToInt32(extractClass.Extract(5, 9));
			}
			catch
			{
			}

			try
			{
				popularRanking = Convert.ToInt32(extractClass.Extract(14, 3));
			}
			catch
			{
			}

			// All three fields are written together at the end, only after every extraction has
			// been attempted.
			this.exactaNumberCombination = exactaNumberCombination;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		public NumberCombination.NumberCombination2Class ExactaNumberCombination
		{
			get
			{
				return exactaNumberCombination;
			}
			set
			{
				exactaNumberCombination = value;
			}
		}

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
