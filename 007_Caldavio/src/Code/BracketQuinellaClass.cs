/*
 * Maps a horse number to its bracket number for a given field size, and holds two parallel color
 * tables for eight brackets. The conversion is a static calculation with no shared state. It picks
 * one of four rules by head count and horse number, using integer division that truncates.
 */
using System.Drawing;

namespace Caldavio.Code
{
	public class BracketQuinellaClass
	{
		public static readonly Color[] BracketBackColors =
			{
				Color.White,
                Color.Black,
                Color.Red,
                Color.Blue,
                Color.Yellow,
                Color.Green,
                Color.Orange,
				Color.Pink
			};


        public static readonly Color[] BracketForeColors =
			{
				Color.Black,
                Color.White,
                Color.White,
                Color.White,
                Color.Black,
                Color.White,
                Color.Black,
				Color.Black
			};


        /// <summary>
        /// 出走頭数と馬番から、枠番の枠数が増えたときの馬番と枠番の対応を見るクラスです。
        /// </summary>
        /// <param name="horseHeadCount">頭数</param>
        /// <param name="horseNumber">馬番</param>
        /// <returns>枠番</returns>
        public static int ConvertToBracketNumberFromHorseNumber(int horseHeadCount, int horseNumber)
        {
            int bracketNumber = 0;
            // Counts the brackets that hold a single horse when the field is not a multiple of
            // eight: 8 minus the remainder of head count over 8. For example, 10 head gives 8 - 2
            // = 6.
            int extraHorseCount = 8 - (horseHeadCount - 8 * (horseHeadCount / 8));


            
            // From 16 head upward, horses pair off two per bracket. With 18 head, horse 15 is
            // moved to bracket 7 and horses 17 and 18 are set to 8, so brackets 7 and 8 each get
            // three horses.
            if (horseHeadCount >= 16)
            {

                //計算方法：　(馬番+1) / 2
                bracketNumber = (int)(horseNumber + 1) / 2;

                if (horseNumber == 15)
                {
                    if (horseHeadCount == 18)
                    {
                        bracketNumber = 7;
                    }
                }
                else if (horseNumber > 16)
                {
                    bracketNumber = 8;
                }
            }
            else if (horseHeadCount <= 8)
            {
                //計算方法：　 枠号 ＝ 馬番
                bracketNumber = horseNumber;
            }
            else if (horseNumber <= extraHorseCount)
            {
                //計算方法：　 枠号 ＝ 馬番
                bracketNumber = horseNumber;
            }
            else
            {
                //計算方法： 枠号 ＝ (馬番 ＋ 1 ＋ はみ出す馬の頭数) / 2　※少数点以下切り捨て
                bracketNumber = (int)(horseNumber + 1 + extraHorseCount) / 2;
            }

            return bracketNumber;
        }
	}
}
