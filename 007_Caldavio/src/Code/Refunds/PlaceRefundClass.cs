/*
 * Turns a 13-character refund entry for a single number into that number, the refund and the
 * popularity ranking, or takes the three values directly. The string constructor routes through
 * SetValues, which checks the length before reading the Shift-JIS bytes with ExtractOperation.
 */
using System;
using System.Text;

namespace Caldavio.Code.Refunds
{

	public class PlaceRefundClass
	{
		public class Exceptions
		{
			public class PlaceRefundExceptions : JVExceptions.Exception.ExceptionClass
			{
				public PlaceRefundExceptions()
				{
				}

				public PlaceRefundExceptions(string message)
					: base(message)
				{
				}
			}
			public class DataLengthNotMatchException : PlaceRefundExceptions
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
		/// The widths 2+9+2 read in SetValues add up to this length.
		/// </summary>
		private const int DATA_LENGTH = 13;

		private int horseNumber = 0;
		private int refund = 0;
		private int popularRanking = 0;
		
		public PlaceRefundClass()
		{
		}
		
		public PlaceRefundClass(int horseNumber, int refund, int popularRanking)
		{
			this.horseNumber = horseNumber;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

		public PlaceRefundClass(string data)
		{
			SetValues(data);
		}

		private void SetValues(string data)
		{
			// The length is checked before anything else, so bad input throws with the expected
			// length and the input in the message; a null string fails on data.Length.
			if (data.Length != DATA_LENGTH)
			{
				string message = string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}", DATA_LENGTH, data);
				throw new PlaceRefundClass.Exceptions.DataLengthNotMatchException(message);
			}

			int horseNumber = 0;
			int refund = 0;
			int popularRanking = 0;

			byte[] bytes = Encoding.GetEncoding("Shift-JIS").GetBytes(data);
			JVLinkOperation.Extract.ExtractOperation extractClass = new JVLinkOperation.Extract.ExtractOperation(bytes);

			// The try blocks are independent: a field that fails to convert stays 0 and the rest
			// still parse, so a 0 can mean either a real zero or unreadable text. For example,
			// 0500000016003 gives number 5, refund 160 and ranking 3.
			try
			{
				horseNumber = Convert.ToInt32(extractClass.Extract(1, 2));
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

			// The fields are set together only after all three reads are done.
			this.horseNumber = horseNumber;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}
		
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
