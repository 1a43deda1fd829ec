/*
 * Orders DictionaryEntry items through IComparer, either by key with case-insensitive comparison
 * or by value read as a number. SortTarget picks what is compared and Order picks the direction.
 * Order starts as None, which makes every comparison return 0, so it must be set before sorting to
 * get any ordering.
 */
using System;
using System.Collections;

namespace Caldavio.Code
{
    /// <summary>
    /// ディクショナリの並びを変更するクラスです。
    /// </summary>
    public class DictionaryComparer : IComparer
    {
        public enum EnumerationSortOrder
        {
            Ascending = 0,
            Descending,
            None
        }

        public enum EnumerationSortTarget
        {
            None = 0,
            Key,
            Value
        }

        private EnumerationSortOrder orderOfSort;
        private EnumerationSortTarget sortTarget;
        private CaseInsensitiveComparer objectCompare;


        public DictionaryComparer(EnumerationSortTarget sortTarget)
        {
            this.sortTarget = sortTarget;
            this.orderOfSort = EnumerationSortOrder.None;
            this.objectCompare = new CaseInsensitiveComparer();
        }

        // 並び変え時に呼び出されるメソッド
        public int Compare(object x, object y)
        {
            // A null on either side counts as equal instead of reaching the cast below.
            if (x == null || y == null)
            {
                return 0;
            }

            int compareResult = 0;				// 比較結果
            DictionaryEntry dictionaryX;				// ディクショナリ（ｘ）
            DictionaryEntry dictionaryY;				// ディクショナリ（ｙ）

            // Unboxing throws InvalidCastException for items that are not DictionaryEntry.
            dictionaryX = (DictionaryEntry)x;
            dictionaryY = (DictionaryEntry)y;

            // キーで並び替え
            if (this.sortTarget == EnumerationSortTarget.Key)
            {
                compareResult = this.objectCompare.Compare(dictionaryX.Key, dictionaryY.Key);
            }
            else if (this.sortTarget == EnumerationSortTarget.Value)
            {
                compareResult = this.objectCompare.Compare(Convert.ToDouble(dictionaryX.Value), Convert.ToDouble(dictionaryY.Value));
            }				

            // 降順
            if (this.orderOfSort == EnumerationSortOrder.Descending)
            {
                // Negating the result reverses the order. For example, keys "a" and "B" give a
                // negative result ascending and a positive one descending.
                return -compareResult;
            }

            // 昇順
            else if (this.orderOfSort == EnumerationSortOrder.Ascending)
            {
                return compareResult;
            }

            // Reached only when Order is None, which leaves all items equal.
            return 0;
        }

        /// <summary>
        /// 昇順、降順どちらで並ばせるかを設定します
        /// </summary>
        public EnumerationSortOrder Order
        {
            get { return this.orderOfSort; }
            set { this.orderOfSort = value; }
        }

        /// <summary>
        /// キー、要素どちらでソートするかを取得/設定します。
        /// </summary>
        public EnumerationSortTarget SortTarget
        {
            get { return this.sortTarget; }
            set { this.sortTarget = value; }
        }
    }
}
