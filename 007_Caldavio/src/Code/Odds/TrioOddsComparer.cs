/*
 * Orders TrioOddsClass entries by their Odds.Odds value for non-generic sorts, in the direction
 * set by Order; with the default Order of None every pair compares equal.
 */
using System.Collections.Generic;
using System.Collections;

namespace Caldavio.Code.Odds
{
    /// <summary>
    /// 三連系のオッズでのTrioOddsClassをソートするクラス
    /// </summary>
    public class TrioOddsComparer : IComparer
    {
        /// <summary>
        /// ソート順
        /// </summary>
        private EnumerationSortOrder orderOfSort;
        private CaseInsensitiveComparer objectCompare;

        /// <summary>
        /// 初期化
        /// </summary>
        public TrioOddsComparer()
        {
            this.orderOfSort = EnumerationSortOrder.None;
            this.objectCompare = new CaseInsensitiveComparer();
        }

        /// <summary>
        /// ソート条件
        /// </summary>
        public EnumerationSortOrder Order
        {
            get { return this.orderOfSort; }
            set { this.orderOfSort = value; }
        }

        public int Compare(object x, object y)
        {
            // Null on either side counts as equal, and arguments that are not TrioOddsClass fail
            // the casts below with InvalidCastException.
            if (x == null || y == null)
            {
                return 0;
            }

            int result;

            TrioOddsClass xTrioOdds = (TrioOddsClass)x;
            TrioOddsClass yTrioOdds = (TrioOddsClass)y;
            // CaseInsensitiveComparer compares two strings ignoring case and other values through
            // their IComparable implementation.
            result = this.objectCompare.Compare(xTrioOdds.Odds.Odds, yTrioOdds.Odds.Odds);

            if (this.orderOfSort == EnumerationSortOrder.Ascending)
            {
                return result;
            }
            else if (this.orderOfSort == EnumerationSortOrder.Descending)
            {
                return -result;
            }

            // Reached only with Order None, so no reordering is requested.
            return 0;
        }

        /// <summary>
        /// ソートの順番
        /// </summary>
        public enum EnumerationSortOrder
        {
            /// <summary>
            /// 昇順
            /// </summary>
            Ascending = 0,
            /// <summary>
            /// 降順
            /// </summary>
            Descending = 1,
            /// <summary>
            /// 無し
            /// </summary>
            None = 2
        }
    }
}
