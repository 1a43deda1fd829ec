/*
 * Turns a fixed-width 13-character refund entry for a two-number ticket into the two numbers, the
 * refund amount and the popularity ranking, or takes those values directly from a constructor. The
 * string constructor hands off to SetValues. SetValues checks the length, converts the text to
 * Shift-JIS bytes and reads each field through ExtractOperation, then stores all three results
 * together.
 */
using System;
using System.Text;

namespace Caldavio.Code.Refunds
{

	public class BracketQuinellaRefundClass
	{
		public class Exceptions
		{
			public class BracketQuinellaRefundExceptions : JVExceptions.Exception.ExceptionClass
			{
				public BracketQuinellaRefundExceptions()
				{
				}

				public BracketQuinellaRefundExceptions(string message)
					: base(message)
				{
				}
			}
			public class DataLengthNotMatchException : BracketQuinellaRefundExceptions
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
		/// The field widths read in SetValues, 1+1+9+2, add up to exactly this length.
		/// </summary>
		private const int DATA_LENGTH = 13;

		/// <summary>
		/// Null until it is set by a constructor or the setter; the string constructor never leaves
		/// it null, because SetValues starts from a default-constructed combination.
		/// </summary>
		private NumberCombination.NumberCombination2Class bracketQuinellaNumberCombination = null;
		private int refund = 0;
		private int popularRanking = 0;
		
		public BracketQuinellaRefundClass()
		{
		}
		
		public BracketQuinellaRefundClass(NumberCombination.NumberCombination2Class bracketQuinellaNumberCombination, int refund, int popularRanking)
		{
			this.bracketQuinellaNumberCombination = bracketQuinellaNumberCombination;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		public BracketQuinellaRefundClass(string data)
		{
			SetValues(data);
		}

		private void SetValues(string data)
		{
			// The length check runs first, so a wrong-length string throws
			// DataLengthNotMatchException, with the expected length and the input in its message,
			// before any field is read; a null string fails on data.Length instead.
			if (data.Length != DATA_LENGTH)
			{
				string message = string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}", DATA_LENGTH, data);
				throw new BracketQuinellaRefundClass.Exceptions.DataLengthNotMatchException(message);
			}

			NumberCombination.NumberCombination2Class bracketQuinellaNumberCombination = new NumberCombination.NumberCombination2Class();
			int refund = 0;
			int popularRanking = 0;

			byte[] bytes = Encoding.GetEncoding("Shift-JIS").GetBytes(data);
			JVLinkOperation.Extract.ExtractOperation extractClass = new JVLinkOperation.Extract.ExtractOperation(bytes);

			// Each field is parsed in its own try block with an empty catch, so a field that fails
			// to convert keeps its starting value (0, or the default-constructed combination)
			// while the others still parse. For example, 1200000045002 gives numbers 1 and 2,
			// refund 4500 and ranking 2.
			try
			{
				int firstHorseNumber = Convert.ToInt32(extractClass.Extract(1, 1));
				int secondHorseNumber = Convert.ToInt32(extractClass.Extract(2, 1));
				bracketQuinellaNumberCombination = new NumberCombination.NumberCombination2Class(firstHorseNumber, secondHorseNumber, NumberCombination.NumberCombination2Class.EnumerationTicketClassification.BracketQuinella, true);
			}
			catch
			{
			}

			try
			{
				refund = Convert.ToInt32(extractClass.Extract(3, 9));
			}
			catch
			{
			}

			try
			{
				popularRanking = Convert.ToInt32(extractClass.Extract(12, 2));
			}
			catch
			{
			}

			// The fields are assigned only here, after every extraction has run.
			this.bracketQuinellaNumberCombination = bracketQuinellaNumberCombination;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}
		
		public NumberCombination.NumberCombination2Class BracketQuinellaNumberCombination
		{
			get
			{
				return bracketQuinellaNumberCombination;
			}
			set
			{
				bracketQuinellaNumberCombination = value;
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
