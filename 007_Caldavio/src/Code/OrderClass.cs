/*
 * Shuffles parts of a ListView's rows with a seeded Random, then renumbers a chosen column 1, 2, 3
 * and so on. The same seed and the same starting rows always give the same order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Caldavio.Code
{
    public class OrderClass
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OrderClass()
        {
        }

        public static void OrderListViewAtRandom(int seed, int serialNumberColumnIndex, ref ListView listView)
        {
            System.Random random = new System.Random(seed);
            // Two index windows with an exclusive upper bound: rows 1 to 3 and rows 5 to 15 are
            // shuffled. Row 0, row 4 and rows from 16 on stay in place.
            int[] lowerLimitIndices = { 1, 5 };
            int[] upperLimitIndices = { 4, 16 };

            for (int i = 0; i < 2; ++i)
            {
                int lowerLimitIndex = lowerLimitIndices[i];
                if (lowerLimitIndex > listView.Items.Count)
                {
                    continue;
                }

                int upperLimitIndex = upperLimitIndices[i];
                // Short lists clip the window. For example, with 10 rows the second window covers
                // rows 5 to 9, and a window left empty is skipped.
                if (upperLimitIndex > listView.Items.Count)
                {
                    upperLimitIndex = listView.Items.Count;
                }

                if (lowerLimitIndex < upperLimitIndex)
                {
                    for (int k = 0; k < 50; ++k)
                    {
                        // Fifty times, the window's first row is cloned and removed, and the clone
                        // is reinserted at a random position inside the window.
                        ListViewItem item = (ListViewItem)listView.Items[lowerLimitIndex].Clone();
                        listView.Items[lowerLimitIndex].Remove();
                        int index = random.Next(lowerLimitIndex, upperLimitIndex);
                        listView.Items.Insert(index, item);
                    }
                }
            }

            for (int i = 0; i < listView.Items.Count; ++i)
            {
                int rank = i + 1;
                // Rewrites the column after shuffling so each row shows its new 1-based position.
                listView.Items[i].SubItems[serialNumberColumnIndex].Text = rank.ToString();
            }
        }
    }
}
