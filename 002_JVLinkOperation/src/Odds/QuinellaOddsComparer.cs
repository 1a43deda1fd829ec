/*
 * Orders quinella odds entries by numeric odds for generic sorting. The direction lives in Order,
 * which is None after construction. In that state Compare returns 0 for every pair, so nothing is
 * ranked until Ascending or Descending is chosen.
 */
using System.Collections.Generic;
using System.Collections;

namespace JVLinkOperation.Odds
{
	/// <summary>
	/// 馬連オッズのソートクラスです。
	/// </summary>
	public class QuinellaOddsComparer
		: IComparer<QuinellaOddsContainer>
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
		/// ソートの順番です。
		/// </summary>
		private EnumerationSortOrder
			orderOfSort;

		/// <summary>
		/// ソートに利用されるオブジェクトです。
		/// </summary>
		private CaseInsensitiveComparer
			objectCompare;

		/// <summary>
		/// 初期化を行います。
		/// </summary>
		public QuinellaOddsComparer()
		{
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
			QuinellaOddsContainer x,
			QuinellaOddsContainer y)
		{
			// Either side being null yields equality, so nulls are not pushed to either end.
			if ((x == null)
				|| (y == null))
			{
				return 0;
			}

			// Both entries must have Odds set. The boxed doubles are compared numerically, so odds
			// of 8.7 and 2.4 give a positive result: 2.4 first when Ascending, 8.7 first when
			// Descending.
			int
				result = this.objectCompare.Compare(x.Odds.Odds, y.Odds.Odds);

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
	}
}
