/*
 * Finds the latest date on or before a given date that falls on a requested weekday, returned at
 * midnight. Callers either call the static search directly, or store the date and weekday through
 * the constructor or properties and call the instance overload, which passes the stored values on.
 * A nested exception type derives from an external exception base.
 */
using System;

namespace Caldavio.Search
{
    /// <summary>
    /// 指定した日時より指定した曜日に一致する日付を検索する
    /// </summary>
    public class DayOfWeekSearchClass
    {
        DateTime subjectDateTime;
        DayOfWeek dayOfWeekToSearch;

        /// <summary>
        /// Both fields keep their defaults until the properties are set.
        /// </summary>
        public DayOfWeekSearchClass()
        {

        }

        public DayOfWeekSearchClass(DateTime subjectDateTime, DayOfWeek dayOfWeekToSearch)
        {
            this.subjectDateTime = subjectDateTime;
            this.dayOfWeekToSearch = dayOfWeekToSearch;
        }

        public static DateTime SearchDateTimeFromDayOfWeek(DateTime subjectDateTime, DayOfWeek dayOfWeekToSearch)
        {
            DateTime resultDateTime = DateTime.MinValue;
            bool isFindDayOfWeek = false;
            // Starts at 1 so the first decrement tests offset 0, the subject date itself. For
            // example, a Wednesday subject searching for Monday checks offsets 0, -1 and -2, and
            // returns the Monday two days earlier.
            int intSubjectDateAdditional = 1;

            // Weekdays repeat every seven days, so the loop ends after at most seven passes.
            do
            {
                intSubjectDateAdditional--;
                resultDateTime = subjectDateTime.AddDays(intSubjectDateAdditional);

                if (resultDateTime.DayOfWeek == dayOfWeekToSearch)
                {
                    isFindDayOfWeek = true;
                }
            } while (isFindDayOfWeek == false);

            // Formats the date with a zero time and parses it back, which drops the time of day.
            return Convert.ToDateTime(resultDateTime.ToString("yyyy/MM/dd 00:00:00"));
        }

        public DateTime SearchDateTimeFromDayOfWeek()
        {
            return DayOfWeekSearchClass.SearchDateTimeFromDayOfWeek(this.subjectDateTime, this.dayOfWeekToSearch);
        }

        public DateTime SubjectDateTime
        {
            get { return subjectDateTime; }
            set { subjectDateTime = value; }
        }

        public DayOfWeek DayOfWeekToSearch
        {
            get { return dayOfWeekToSearch; }
            set { dayOfWeekToSearch = value; }
        }

        /// <summary>
        /// DayOfWeekSearchClassの例外クラスコンテナ
        /// </summary>
        public class Exceptions
        {
            public Exceptions() { }

            /// <summary>
            /// DayOfWeekSearchClassの例外クラス
            /// </summary>
            public class DayOfWeekSearchExceptions : JVExceptions.Exception.ExceptionClass
            {
                public DayOfWeekSearchExceptions() { }
                public DayOfWeekSearchExceptions(string message) : base(message) { }
            }
        }
    }
}
