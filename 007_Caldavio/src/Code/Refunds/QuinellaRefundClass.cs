/*
 * Turns a 16-character refund entry into a pair of two-digit numbers, a nine-digit refund and a
 * three-digit popularity ranking, or accepts those values directly. The string constructor
 * delegates to SetValues. SetValues validates the length, encodes the text as Shift-JIS bytes,
 * extracts each field with ExtractOperation and then stores them.
 */
using System;
using System.Text;

namespace Caldavio.Code.Refunds
{

	public class QuinellaRefundClass
	{
		public class Exceptions
		{
			
			public class QuinellaRefundExceptions : JVExceptions.Exception.ExceptionClass
			{
				public QuinellaRefundExceptions()
				{
				}

				public QuinellaRefundExceptions(string message)
					: base(message)
				{
				}
			}
			public class DataLengthNotMatchException : QuinellaRefundExceptions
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
		/// The field widths 2+2+9+3 in SetValues sum to this length.
		/// </summary>
		private const int DATA_LENGTH = 16;

		/// <summary>
		/// Null until it is set by a constructor or the setter; after the string constructor it
		/// always holds a combination, because SetValues starts from a default-constructed one.
		/// </summary>
		private NumberCombination.NumberCombination2Class quinellaNumberCombination = null;
		private int refund = 0;
		private int popularRanking = 0;
		
		public QuinellaRefundClass()
		{
		}
		
		public QuinellaRefundClass(NumberCombination.NumberCombination2Class quinellaNumberCombination, int refund, int popularRanking)
		{
			this.quinellaNumberCombination = quinellaNumberCombination;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		public QuinellaRefundClass(string data)
		{
			SetValues(data);
		}

		private void SetValues(string data)
		{
			// The length check comes before any parsing; a mismatch throws with the expected
			// length and the input in the message, and a null string fails on data.Length.
			if (data.Length != DATA_LENGTH)
			{
				string message = string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}", DATA_LENGTH, data);
				throw new QuinellaRefundClass.Exceptions.DataLengthNotMatchException(message);
			}

			NumberCombination.NumberCombination2Class quinellaNumberCombination = new NumberCombination.NumberCombination2Class();
			int refund = 0;
			int popularRanking = 0;

			byte[] bytes = Encoding.GetEncoding("Shift-JIS").GetBytes(data);
			JVLinkOperation.Extract.ExtractOperation extractClass = new JVLinkOperation.Extract.ExtractOperation(bytes);

			// Each field has its own try block with an empty catch, so one bad field keeps its
			// starting value while the others still parse. For example, 0405000001080003 gives
			// numbers 4 and 5, refund 1080 and ranking 3.
			try
			{
				int firstHorseNumber = Convert.ToInt32(extractClass.Extract(1, 2));
				int secondHorseNumber = Convert.ToInt32(extractClass.Extract(3, 2));
				quinellaNumberCombination = new NumberCombination.NumberCombination2Class(firstHorseNumber, secondHorseNumber, NumberCombination.NumberCombination2Class.EnumerationTicketClassification.Quinella, true);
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

			// The fields are assigned only here, once every extraction has been tried.
			this.quinellaNumberCombination = quinellaNumberCombination;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}
		
		public NumberCombination.NumberCombination2Class QuinellaNumberCombination
		{
			get
			{
				return quinellaNumberCombination;
			}
			set
			{
				quinellaNumberCombination = value;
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
