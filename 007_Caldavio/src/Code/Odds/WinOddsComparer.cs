/*
 * Orders WinOddsClass entries for non-generic sorts by either Odds.Odds or HorseNumber, chosen
 * through the constructor or SortTarget, in the direction set by Order. Order starts as None,
 * which makes every pair compare equal until a direction is set.
 */
using System.Collections.Generic;
using System.Collections;

namespace Caldavio.Code.Odds
{
    /// <summary>
    /// 単勝（複勝）でのWinOddsClassをソートするクラス
    /// </summary>
    public class WinOddsComparer : IComparer
    {
        private EnumerationSortOrder orderOfSort;
        private EnumerationSortTarget sortTarget;
        private CaseInsensitiveComparer objectCompare;

        /// <summary>
        /// 初期化
        /// </summary>
        public WinOddsComparer(EnumerationSortTarget sortTarget)
        {
            this.sortTarget = sortTarget;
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

        /// <summary>
        /// ソートの対象
        /// </summary>
        public EnumerationSortTarget SortTarget
        {
            get { return this.sortTarget; }
            set { this.sortTarget = value; }
        }

        /// <summary>
        /// Nulls compare equal; arguments that are not WinOddsClass throw InvalidCastException at
        /// the casts.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (x == null || y == null)
            {
                return 0;
            }

            int result = 0;

            WinOddsClass xWinOdds = (WinOddsClass)x;
            WinOddsClass yWinOdds = (WinOddsClass)y;

            // With target None, result stays 0, so the order setting makes no difference.
            if (this.sortTarget == EnumerationSortTarget.Odds)
            {
                result = this.objectCompare.Compare(xWinOdds.Odds.Odds, yWinOdds.Odds.Odds);
            }
            else if (this.sortTarget == EnumerationSortTarget.HorseNumber)
            {
                result = this.objectCompare.Compare(xWinOdds.HorseNumber, yWinOdds.HorseNumber);
            }

            if (this.orderOfSort == EnumerationSortOrder.Ascending)
            {
                return result;
            }
            else if (this.orderOfSort == EnumerationSortOrder.Descending)
            {
                // Descending negates the comparison, so horse numbers 3 and 7 compare as 1 instead
                // of -1.
                return -result;
            }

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

        /// <summary>
        /// ソートの対象
        /// </summary>
        public enum EnumerationSortTarget
        {
            /// <summary>
            /// None leaves every comparison at 0; Odds and HorseNumber select the property that is
            /// compared.
            /// </summary>
            None = 0,
            Odds = 1,
            HorseNumber = 2
        }
    }
}
