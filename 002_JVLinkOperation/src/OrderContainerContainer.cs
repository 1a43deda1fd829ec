/*
 * Reorders the rows of a WinForms ListView pseudo-randomly and in place, then rewrites a
 * serial-number column to match the new order. Rows are shuffled only inside two fixed index
 * windows, so the same seed and row count always give the same order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JVLinkOperation
{
	/// <summary>
	/// OrderContainerが収められちゃったクラスです。
	/// 注:インポートNameSpace
	/// using System.Windows.Forms;
	/// </summary>
	public class OrderContainerContainer
	{
		/// <summary>
		/// ListViewが受け取る引数を「ランダムに」入れ替えて表示します。
		/// </summary>
		/// <param name="seed">乱数を発生させるシード値です。馬の数からの該当レースのレース組み合わせ数を渡します。</param>
		/// <param name="serialNumberColumnIndex">通番のあったカラム番号を渡します。0スタートで開始します。</param>
		/// <param name="listView">馬のデータが収められたListViewクラスを渡します。</param>
		public static void OrderListViewAtRandom(int seed, int serialNumberColumnIndex, ref ListView listView)
		{
			// A fixed seed makes the sequence repeatable: equal seeds over equal row counts
			// produce identical orders.
			Random randomNumber = new Random(seed);
			//入れ替えの下限値と上限値を最初に格納しておく
			int[] minimumRangeArry = { 1, 5 };
			// Upper bounds are exclusive, so the windows cover indices 1 to 3 and 5 to 15. Rows 0
			// and 4, and any row past 15, never move.
			int[] maximumRangeArry = { 4, 16 };
			//ループ回数決定
			for (int minimumMaximumCounter = 0; minimumMaximumCounter < minimumRangeArry.Length; minimumMaximumCounter++)
			{
				//入れ替えの下限値と上限値を決定
				int min = minimumRangeArry[minimumMaximumCounter];
				//下限値がListViewItemの個数より大きいなら、入れ替え対象外
				if (min <= listView.Items.Count)     
				{
					// The bound is capped at the row count. With 10 rows the second window becomes
					// 5 to 9; with 5 rows it is empty and skipped.
					int max = maximumRangeArry[minimumMaximumCounter];
					//もし渡されたListViewItemの個数が、最大値より小さい値なら、最大値はListViewItemの個数分とする
					if (max > listView.Items.Count)      
						max = listView.Items.Count;
					//下限値が上限値以上なら入れ替えを発生しない
					if (min < max)                     
					{
						//ListViewItemの入れ替えにより順位付けが多様になるため、50回ランダム処理を行います
						for (int rotationCounter = 0; rotationCounter < 50; rotationCounter++)                   
						{
							// The row is cloned before removal so that a copy can be inserted
							// after the original leaves the collection.
							ListViewItem listViewItem = (ListViewItem)listView.Items[min].Clone();       //下限値の順位のListViewItemをクローンとする
							listView.Items[min].Remove();//入れ替え前順位のListViewItemを削除
							// Next never returns max, and the list is one row shorter after the
							// removal, so the row lands somewhere from min to max-1.
							int randomNumberResult = randomNumber.Next(min, max); //下限値から上限値未満の数値をランダムに発生し、
							listView.Items.Insert(randomNumberResult, listViewItem);          //それをランダムに決まる入れ替え後の順位に挿入する
						}
					}
				}
			}
			//入れ替え後の表示ナンバーリングし直します
			for (int counter = 0; counter < listView.Items.Count; counter++)
				listView.Items[counter].SubItems[serialNumberColumnIndex].Text = (counter + 1).ToString();
		}
	}
}
