using System;
using System.Collections.Generic;

namespace JVLinkOperation
{
	/// <summary>
	/// ディクショナリをソートするために、Listと共に使う比較クラスです。
	/// </summary>
	public class DictionaryComparer : System.Collections.Generic.IComparer<KeyValuePair<int, double> >
	{
		/// <summary>
		/// ソート方法です
		/// </summary>
		public enum EnumerationSortOrder
		{
			/// <summary>
			/// 昇順ソートです。
			/// </summary>
			Ascending,
			/// <summary>
			/// 降順ソートです。
			/// </summary>
			Descending,
			/// <summary>
			/// ソートしません。
			/// </summary>
			None
		}
		/// <summary>
		/// ソート対象です。
		/// </summary>
		public enum EnumerationSortTarget
		{
			/// <summary>
			/// 対象なしのため、比較結果を常に0にします。
			/// </summary>
			None,
			/// <summary>
			/// キーでソートします。
			/// </summary>
			Key,
			/// <summary>
			/// 値でソートします。
			/// </summary>
			Value
		}
		/// <summary>
		/// 昇順ソートか降順ソートか選択するメンバ変数です。
		/// </summary>
		private EnumerationSortOrder orderOfSort;
		/// <summary>
		/// ソートの対象をキーにするか値にするかを選択するメンバ変数です。
		/// </summary>
		private EnumerationSortTarget sortTarget;
		/// <summary>
		/// 比較時に使う、.NET Frameworkで定義されているComparerクラスをインスタンス化するために必要なメンバ変数です。
		/// </summary>
		private System.Collections.CaseInsensitiveComparer objectCompare;

		/// <summary>
		/// コンストラクタです。まずソートを行わない設定でインスタンス化します。
		/// </summary>
		/// <param name="sortTarget">ソート対象です。</param>
		public DictionaryComparer(EnumerationSortTarget sortTarget)
		{
			// The order starts at None, and with None Compare returns 0. Order must be set before
			// sorting, or the list is not reordered.
			this.sortTarget = sortTarget;
			orderOfSort = EnumerationSortOrder.None;
			// The keys compared are int and double, so the comparer's case-insensitive handling
			// never comes into play. It falls back to the types' own comparison.
			objectCompare = new System.Collections.CaseInsensitiveComparer();
		}
		/// <summary>
		/// 比較クラスです。Listをソートするために使います。
		/// ListをSortメソッドでソートする時、staticメソッドのCompare()を使うとソート結果が適切でなくなります。
		/// このクラスのように、非staticメソッドのCompare()をListのSortメソッドのデリゲートに渡してソートする必要があります。
		/// この時、非staticクラスをインスタンス化してから使がわないといけないため、このクラスを使う場合
		/// 忘れずにインスタンス化して使ってください。
		/// </summary>
		/// <param name="x">値１</param>
		/// <param name="y">値２</param>
		/// <returns>比較結果Equal:0,X>Y:1,X<Y:-1</returns>
		public int Compare(KeyValuePair<int, double> x, KeyValuePair<int, double> y)
		{
			// If the target is None, the result stays 0 whatever the order.
			int functionReturnValue=0;
			//KeyValuePair<T, A>中のキーでソートします。
			if(sortTarget == EnumerationSortTarget.Key)
			{
				functionReturnValue = objectCompare.Compare(x.Key, y.Key);
			}
				//KeyValuePair<T, A>中の値でソートします。
			else if(sortTarget == EnumerationSortTarget.Value)
			{
				functionReturnValue = objectCompare.Compare(Convert.ToDouble(x.Value), Convert.ToDouble(y.Value));
			}
			//もし昇順でソートするなら・・・
			if(orderOfSort==EnumerationSortOrder.Ascending)
				return functionReturnValue;
			//もし降順でソートするなら・・・
			else if(orderOfSort==EnumerationSortOrder.Descending)
				return -1*functionReturnValue;
			//どちらかわからないならソートしない・・・
			else
				return 0;
		}
		/// <summary>
		/// Orderです。
		/// </summary>
		public EnumerationSortOrder Order
		{
			get
			{
				return orderOfSort;
			}
			set
			{
				orderOfSort = value;
			}
		}
		/// <summary>
		/// SortTargetです。
		/// </summary>
		public EnumerationSortTarget SortTarget
		{
			get
			{
				return sortTarget;
			}
			set
			{
				sortTarget = value;
			}
		}
	}
}
