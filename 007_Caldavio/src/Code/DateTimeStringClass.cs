/*
 * Parses compact digit strings of four fixed lengths into a DateTime and keeps both the text and
 * the parsed value. The string constructor calls the static ConvertToDateTime once, so the two
 * read-only properties stay consistent. The parameterless constructor leaves the text null and the
 * DateTime at its default. Any other length raises the nested
 * DateTimeStringLengthInvalidException, which derives from DateTimeStringExceptions.
 */
using System;
using JVExceptions.Exception;

namespace Caldavio.Code
{
    /// <summary>
    /// 時刻を表す文字列を扱うクラスです。
    /// </summary>
    public class DateTimeStringClass
    {
        #region インスタンス変数/インターフェイス/public const
        /// <summary>
        /// These four lengths are the only ones ConvertToDateTime accepts, and each selects a fixed
        /// digit layout.
        /// </summary>
        public const int DATETIMESTRING_ALL_LENGTH = 14;                // 日時文字列の長さ
        public const int DATETIMESTRING_DATEONLY_LENGTH = 8;            // 日にち文字列の長さ
        public const int DATETIMESTRING_ALLTIMEONLY_LENGTH = 6;         // 時刻文字列の長さ（時、分、秒は２桁）
        public const int DATETIMESTRING_SHORTTIMEONLY_LENGTH = 4;       // 時刻文字列の長さ（時、分のみ２桁）
        #endregion

        #region インスタンス変数/パブリック
        /// <summary>
        /// 時刻文字列を取得します。
        /// </summary>
        public string DateTimeString
        {
            get { return this.dateTimeString; }
        }

        /// <summary>
        /// 時刻文字列をDateTime型にして取得します。
        /// </summary>
        public DateTime DateTime
        {
            get { return this.dateTime; }
        }
        #endregion

        private string dateTimeString;					// 時刻文字列
        private DateTime dateTime;						// 時刻文字列をDateTime型に変換したもの

        /// <summary>
        /// 例外を扱うクラスです。
        /// </summary>
        public class Exceptions
        {
            /// <summary>
            /// ここで発生した例外の通常の親です。
            /// </summary>
            public class DateTimeStringExceptions : ExceptionClass
            {
                public DateTimeStringExceptions(string message)
                    : base(message)
                {
                }
            }

            /// <summary>
            /// 日時を表す文字列の長さが不正な時の例外です。
            /// </summary>
            public class DateTimeStringLengthInvalidException : DateTimeStringExceptions
            {
                public DateTimeStringLengthInvalidException(string message)
                    : base(message)
                {
                }
            }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public DateTimeStringClass()
        {
        }

        public DateTimeStringClass(string dateTimeString)
        {
            this.dateTimeString = dateTimeString;
            // Parsing happens here, so a bad string makes the constructor throw and no instance is
            // produced.
            dateTime = ConvertToDateTime(dateTimeString);
        }

        /// <summary>
        /// 日時文字列をDateTimeに変換します。
        /// </summary>
        /// <param name="dateTimeString">日時文字列</param>
        /// <returns></returns>
        /// 
        public static DateTime ConvertToDateTime(string dateTimeString)
        {
            // Date parts start as today's date and time parts as zero, so formats that omit them
            // fall back to today or to midnight.
            int year = DateTime.Now.Year;			// 年
            int month = DateTime.Now.Month;			// 月
            int day = DateTime.Now.Day;			// 日
            int hour = 0;							// 時
            int minute = 0;							// 分
            int second = 0;							// 秒

            // フルの日時の場合
            if (dateTimeString.Length == DATETIMESTRING_ALL_LENGTH)
            {
                // Fourteen digits are read as four year digits followed by two digits each for
                // month, day, hour, minute and second. Non-digit text makes Convert.ToInt32 throw
                // a FormatException.
                year = System.Convert.ToInt32(dateTimeString.Substring(0, 4));
                month = System.Convert.ToInt32(dateTimeString.Substring(4, 2));
                day = System.Convert.ToInt32(dateTimeString.Substring(6, 2));
                hour = System.Convert.ToInt32(dateTimeString.Substring(8, 2));
                minute = System.Convert.ToInt32(dateTimeString.Substring(10, 2));
                second = System.Convert.ToInt32(dateTimeString.Substring(12, 2));
            }
            else if (dateTimeString.Length == DATETIMESTRING_DATEONLY_LENGTH)
            {
                // Eight digits give year, month and day only, so the time stays 00:00:00.
                year = System.Convert.ToInt32(dateTimeString.Substring(0, 4));
                month = System.Convert.ToInt32(dateTimeString.Substring(4, 2));
                day = System.Convert.ToInt32(dateTimeString.Substring(6, 2));
            }
            // 全時刻のみの場合
            else if (dateTimeString.Length == DATETIMESTRING_ALLTIMEONLY_LENGTH)
            {
                // Six digits give hour, minute and second on today's date.
                hour = System.Convert.ToInt32(dateTimeString.Substring(0, 2));
                minute = System.Convert.ToInt32(dateTimeString.Substring(2, 2));
                second = System.Convert.ToInt32(dateTimeString.Substring(4, 2));
            }
            // ショート時刻のみの場合
            else if (dateTimeString.Length == DATETIMESTRING_SHORTTIMEONLY_LENGTH)
            {
                // Four digits give hour and minute. For example, "0930" becomes today at 09:30:00.
                hour = System.Convert.ToInt32(dateTimeString.Substring(0, 2));
                minute = System.Convert.ToInt32(dateTimeString.Substring(2, 2));
            }
            // それ以外の形式の場合
            else
            {
                // Every length other than the four above ends here, and the message carries the
                // rejected string.
                string message = "指定されたdateTimeStringの長さが不正です。" +
                    "指定されたdateTimeString：" + dateTimeString;
                throw new Exceptions.DateTimeStringLengthInvalidException(message);
            }

            // Digits outside calendar ranges, such as month 13 or hour 25, make this constructor
            // throw ArgumentOutOfRangeException.
            DateTime returnDateTime = new DateTime(year, month, day, hour, minute, second);

            return returnDateTime;
        }
    }
}
