/*
 * Turns a compact numeric date-time string into a DateTime and keeps both the raw text and the
 * converted value. The static converter chooses the layout from the string length alone: 14, 8, 6
 * or 4 digits. Parts the layout lacks take today's date from the local clock, and zero for time
 * fields. Any other length raises the nested length exception, which derives from the nested base
 * exception.
 */
using System;

namespace JVLinkOperation
{
	/// <summary>
	/// DateTime型の文字列を保持するクラスです。
	/// </summary>
	public class DateTimeStringContainer
	{
		#region 定数
		/// <summary>
		/// 相当日付時刻文字列長(年月日時分秒)
		/// </summary>
		public const int DATETIMESTRING_ALL_LENGTH	   = 14;

		/// <summary>
		/// 相当日付文字列長(年月日)
		/// </summary>
		public const int DATETIMESTRING_DATEONLY_LENGTH = 8;

		/// <summary>
		/// 相当時刻文字列長(時分秒)
		/// </summary>
		public const int DATETIMESTRING_ALLTIMEONLY_LENGTH = 6;
		
		/// <summary>
		/// 相当時刻文字列長(時分)
		/// </summary>
		public const int DATETIMESTRING_SHORTTIMEONLY_LENGTH = 4;
		#endregion

		/// <summary>
		/// ベースとなる文字列
		/// </summary>
		private string dateTimeString;
		/// <summary>
		/// 保持するDateTime型
		/// </summary>
		private DateTime dateTime;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DateTimeStringContainer()
		{
		}
		/// <summary>
		/// 相当日付時刻文字列を受け取り、相当日付時刻へ変換して保持します。
		/// </summary>
		/// <param name="dateTimeString">相当日付時刻文字列</param>
		public DateTimeStringContainer(string dateTimeString)
		{
			// The raw text is stored first. If the conversion below throws, the constructor throws
			// too and no instance is produced.
			this.dateTimeString = dateTimeString;
			this.dateTime = DateTimeStringContainer.ConvertToDateTime(dateTimeString);
		}
		/// <summary>
		/// 文字列をDateTime型へ変換します
		/// </summary>
		/// <param name="dateTimeString">日付時刻文字列</param>
		/// <returns>日付時刻</returns>
		public static DateTime ConvertToDateTime(string dateTimeString)
		{
			// For time-only strings the date comes from the current local clock, so the same input
			// gives a different date on a different day.
			int year = DateTime.Now.Year, month = DateTime.Now.Month, day = DateTime.Now.Day;
			// Time parts not present in the layout stay at zero; a date-only string gives
			// midnight.
			int hour = 0, minute = 0, second = 0;
			// (1) 14桁の場合は文字列をそれぞれ部分にわけます
			if(dateTimeString.Length == DATETIMESTRING_ALL_LENGTH)
			{
				// The 14-digit layout is yyyyMMddHHmmss. A non-digit in any part makes
				// Convert.ToInt32 throw FormatException.
				year   = Convert.ToInt32(dateTimeString.Substring(0,  4));
				month  = Convert.ToInt32(dateTimeString.Substring(4,  2));
				day    = Convert.ToInt32(dateTimeString.Substring(6,  2));
				hour   = Convert.ToInt32(dateTimeString.Substring(8,  2));
				minute = Convert.ToInt32(dateTimeString.Substring(10, 2));
				second = Convert.ToInt32(dateTimeString.Substring(12, 2));
			}
				// (2) 8桁の場合は文字列をそれぞれ部分にわけます
			else if(dateTimeString.Length == DATETIMESTRING_DATEONLY_LENGTH)
			{
				year   = Convert.ToInt32(dateTimeString.Substring(0,  4));
				month  = Convert.ToInt32(dateTimeString.Substring(4,  2));
				day    = Convert.ToInt32(dateTimeString.Substring(6,  2));
			}
			// (3) 6桁の場合は文字列をそれぞれ部分にわけます
			else if(dateTimeString.Length == DATETIMESTRING_ALLTIMEONLY_LENGTH)
			{
				// The 6-digit layout is HHmmss, placed on today's date.
				hour   = Convert.ToInt32(dateTimeString.Substring(0, 2));
				minute = Convert.ToInt32(dateTimeString.Substring(2, 2));
				second = Convert.ToInt32(dateTimeString.Substring(4, 2));
			}
			// (4) 4桁の場合は文字列をそれぞれ部分にわけます
			else if(dateTimeString.Length == DATETIMESTRING_SHORTTIMEONLY_LENGTH)
			{
				// 4 characters is read as HHmm.
				hour   = Convert.ToInt32(dateTimeString.Substring(0, 2));
				// Seconds stay 0, so "1530" becomes 15:30:00 today.
				minute = Convert.ToInt32(dateTimeString.Substring(2, 2));
			}
			else
				throw new Exceptions.DateTimeStringLengthInvalidException(
							 "指定されたdateTimeStringの長さが不正です。" +
							 "指定されたdateTimeString：" + dateTimeString);

			// DateTimeStringで指定された日時文字列からDateTimeを生成します。
			// DateTimeが生成できる日時の範囲外を日時文字列で指定すると例外が発生します。(例 月=15なら)
			DateTime dateTime = new DateTime(year, month, day, hour, minute, second);
			// Hour 25 or day 32 makes the DateTime constructor throw ArgumentOutOfRangeException
			// before this return.
			return dateTime;
		}
		/// <summary>
		/// 相当日付時刻文字列を取得します。
		/// </summary>
		public string DateTimeString{get{return dateTimeString;}}

		/// <summary>
		/// 相当日付時刻を取得します。
		/// </summary>
		public DateTime DateTime{get{return dateTime;}}

		#region 例外クラス
		/// <summary>
		/// 相当日時関係の例外の定義クラスです。
		/// </summary>
		public class Exceptions
		{
			/// <summary>
			/// This is the base for this class's own exceptions. Catching it does not catch the
			/// FormatException or ArgumentOutOfRangeException that parsing can raise.
			/// </summary>
			public class DateTimeStringExceptions : System.Exception
			{
				public DateTimeStringExceptions(string message) : base(message){}
			}
			/// <summary>
			/// Raised only when the length is not 14, 8, 6 or 4.
			/// </summary>
			public class DateTimeStringLengthInvalidException : DateTimeStringExceptions
			{
				public DateTimeStringLengthInvalidException(string message) : base(message){}
			}
		}
		#endregion
	}
}
