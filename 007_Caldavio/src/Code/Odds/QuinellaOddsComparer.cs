/*
 * Orders QuinellaOddsClass items by their numeric odds for non-generic sorts, in the direction
 * chosen through Order. Compare takes Odds.Odds from each item and compares the two doubles
 * through CaseInsensitiveComparer, which uses the default comparer for non-string values. It then
 * returns that result, its negation, or 0.
 */
using System.Collections;
using Caldavio;

namespace Caldavio.Code.Odds
{
	/// <summary>
	/// 馬連用comparerクラス
	/// </summary>
	public class QuinellaOddsComparer : IComparer
	{   // IComparerを実装
		// IComparerインターフェイス：CompareメソッドとXXにより、オブジェクトを比較する
		// 独自の並びを使用するアプリケーションで、引き数としてコレクションに渡される

		public enum EnumerationSortOrder
		{
			Ascending = 0,
			Descending = 1,
			None = 2,
		};

		private EnumerationSortOrder orderOfSort;   // ソート順アックス値
		private CaseInsensitiveComparer objectCompare;  // CaseInsensitiveComparerクラス
		// カルチャーに依存したオブジェクトを比較

		// コンストラクタ
		public QuinellaOddsComparer()
		{
			// None gives 0 for every pair, so Order must be set before sorting.
			orderOfSort = EnumerationSortOrder.None;   // ソートは行われない
			objectCompare = new CaseInsensitiveComparer();
		}
		// IComparer.Compare実装
		// 2つのオブジェクトを比較し、等しく場合は0を返し、同じカルチャーに
		//                        依存した形式で等しくない場合は0以外の値を返す
		public int Compare(object x, object y)
		{
			// 2つのパラメータがnullかチェックし、nullのオブジェクトは処理できない
			if( ( x == null ) || ( y == null ) ) return 0;

			// 比較時のキャストエラー防止
			QuinellaOddsClass  results1 = (QuinellaOddsClass)x;
			// Nulls have already returned 0 and count as equal to anything; other types throw
			// InvalidCastException, and both items need a non-null Odds.
			QuinellaOddsClass  results2 = (QuinellaOddsClass)y;

			// 内容の比較
			// オブジェクトを比較、
			int intReturnedValue = objectCompare.Compare(results1.Odds.Odds, results2.Odds.Odds);

			if ( orderOfSort == EnumerationSortOrder.Ascending )  // 昇順の場合
				return intReturnedValue;
			// Example: 45.6 against 7.1 is positive, so ascending puts 7.1 first, and descending
			// negates it to put 45.6 first.
			if ( orderOfSort == EnumerationSortOrder.Descending )  // 降順の場合
				return -intReturnedValue;   // 反対にする

			return 0;

		}   // IComparer.Compare実装 Endg

		public EnumerationSortOrder Order   // ソート順のためのプロパティ
		{
			get { return orderOfSort; }  // getプロパティによって値を得る
			set { orderOfSort = value; } // setプロパティによって値を設定する
		}

	}   // IComparer Interface End
}
