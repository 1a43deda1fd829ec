/*
 * Holds a day code whose numbering starts at Saturday and includes a public-holiday value. It
 * turns the code into its Japanese name by indexing dayOfWeekStrings with the code's integer
 * value.
 */
using System.ComponentModel;

namespace Caldavio.Code
{
    /// <summary>
    /// 曜日
    /// </summary>
    public class DayOfWeekClass
    {
        public enum EnumerationDayOfWeek
        {
            /// <summary>
            /// Values run Saturday 1, Sunday 2, PublicHoliday 3, then Monday 4 through Friday 8.
            /// dayOfWeekStrings follows the same order, with index 0 for None.
            /// </summary>
            None = 0,
            Saturday = 1,
            Sunday,
            PublicHoliday,
            Monday,
            Tuesday,
            Wednesday,
            Thursday,
            Friday
        };

        private string[] dayOfWeekStrings = { "未設定", "土曜日", "日曜日", "祝日", "月曜日",
                     "火曜日", "水曜日", "木曜日", "金曜日" };
        private DayOfWeekClass.EnumerationDayOfWeek dayOfWeekEnumeration;

        public DayOfWeekClass()
        {

        }

        public DayOfWeekClass(DayOfWeekClass.EnumerationDayOfWeek dayOfWeekEnumeration)
        {
            this.dayOfWeekEnumeration = dayOfWeekEnumeration;
        }

        public DayOfWeekClass(int dayOfWeekEnumerationInt)
        {
            // Casts without a range check, so only 0 to 8 can be looked up in ToString.
            this.dayOfWeekEnumeration = (DayOfWeekClass.EnumerationDayOfWeek)dayOfWeekEnumerationInt;
        }

        public DayOfWeekClass(string dayOfWeekEnumerationString)
        {
            // The type converter accepts a member name such as "Monday", or the number as text
            // such as "4".
            this.dayOfWeekEnumeration = (DayOfWeekClass.EnumerationDayOfWeek)TypeDescriptor.GetConverter(typeof(DayOfWeekClass.EnumerationDayOfWeek)).ConvertFromString(dayOfWeekEnumerationString);
        }

        public override string ToString()
        {
            return dayOfWeekStrings[(int)this.dayOfWeekEnumeration];
        }

        /// <summary>
        /// 曜日の文字列配列を取得するプロパティ
        /// </summary>
        public string[] DayOfWeekStrings
        {
            // Returns the instance's own array, so changing its elements changes what ToString
            // returns.
            get { return this.dayOfWeekStrings; }
        }

        /// <summary>
        /// DayOfWeekEnumerationプロパティを取得するプロパティです
        /// </summary>
        public DayOfWeekClass.EnumerationDayOfWeek DayOfWeekEnumeration
        {
            get { return this.dayOfWeekEnumeration; }
        }

    }
}
