/*
 * Sorts win odds entries either by odds value or by horse number. The constructor picks the key,
 * and SortTarget can change it later. The direction comes from Order, which starts as None.
 * Compare computes the raw result for the chosen key and then keeps or negates it. With Order
 * None, every pair is equal.
 */
using System.Collections.Generic;
using System.Collections;

namespace JVLinkOperation.Odds
{
	/// <summary>
	/// 単勝オッズのソートクラスです。
	/// </summary>
	public class WinOddsComparer
		: IComparer<WinOddsContainer>
	{
		/// <summary>
		/// ソートの順番の列挙型です。
		/// </summary>
		public enum EnumerationSortOrder
		{
			Ascending,
			Descending,
			None
		}



		/// <summary>
		/// ソートを、何の値によって行うかを指定する列挙型です。
		/// </summary>
		public enum EnumerationSortTarget
		{
			None = 0,
			Odds = 1,
			HorseNumber = 2
		}



		/// <summary>
		/// ソートの順番です。
		/// </summary>
		private EnumerationSortOrder
			orderOfSort;

		/// <summary>
		/// ソートを、何の値によって行うかを指定します。
		/// </summary>
		private EnumerationSortTarget
			sortTarget;

		/// <summary>
		/// ソートに利用されるオブジェクトです。
		/// </summary>
		private CaseInsensitiveComparer
			objectCompare;



		/// <summary>
		/// 初期化を行います。
		/// </summary>
		/// <param name="sortTarget">ソートを、何の値によって行うか。</param>
		public WinOddsComparer(
			EnumerationSortTarget sortTarget)
		{
			this.sortTarget = sortTarget;
			this.orderOfSort = EnumerationSortOrder.None;
			this.objectCompare = new CaseInsensitiveComparer();
		}



		/// <summary>
		/// Compareを行います。
		/// このメソッドはインタフェースで強制されて定義されています。(IComparer)
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public int Compare(
			WinOddsContainer x,
			WinOddsContainer y)
		{
			if ((x == null)
				|| (y == null))
			{
				return 0;
			}

			int
				result = 0;

			// With target None, result stays 0, so even Ascending or Descending leaves every pair
			// equal.
			if (sortTarget == EnumerationSortTarget.Odds)
			{
				// Numeric comparison of boxed doubles; both entries need Odds set.
				result = this.objectCompare.Compare(x.Odds.Odds, y.Odds.Odds);
			}
			else if (sortTarget == EnumerationSortTarget.HorseNumber)
			{
				// Horse numbers are boxed ints compared numerically. For 3 against 11 the result
				// is negative, so horse 3 comes first when Ascending and last when Descending.
				result = this.objectCompare.Compare(x.HorseNumber, y.HorseNumber);
			}

			if (this.orderOfSort == EnumerationSortOrder.Ascending)
			{
				return result;
			}
			else if (this.orderOfSort == EnumerationSortOrder.Descending)
			{
				return (-result);
			}

			return 0;
		}



		/// <summary>
		/// ソートの順番を取得・設定します。
		/// </summary>
		public EnumerationSortOrder
			Order
		{
			get
			{
				return this.orderOfSort;
			}

			set
			{
				this.orderOfSort = value;
			}
		}

		/// <summary>
		/// ソートを、何の値によって行うかを取得・設定します。。
		/// </summary>
		public EnumerationSortTarget
			SortTarget
		{
			get
			{
				return this.sortTarget;
			}

			set
			{
				this.sortTarget = value;
			}
		}
	}
}
