/*
 * Holds two parallel eight-entry colour tables for bracket backgrounds and bracket text, and a
 * static method that turns a horse's number into its bracket number based on the total field size.
 */
using System.Drawing;

namespace JVLinkOperation
{
	/// <summary>
	/// 枠連馬の色を保持するコンテナです。色は総頭数から都合の良いものを自動的に選びます。
	/// </summary>
	public class BracketQuinellaContainer
	{
		/// <summary>
		/// 枠背景色の色を優先的に選んで格納します。</summary>
		public static readonly Color[] BracketBackColors = 
			{Color.White,Color.Black,Color.Red,Color.Blue,Color.Yellow,Color.Green,Color.Orange,Color.Pink};
		/// <summary>
		/// 枠前面文字の色を優先的に選んで格納します</summary>
		public static readonly Color[] BracketForeColors =
			{Color.Black,Color.White,Color.White,Color.White,Color.Black,Color.White,Color.Black,Color.Black};
		/// <summary>
		/// コンストラクタ</summary>
		public BracketQuinellaContainer()
		{
		}
		/// <summary>
		/// 番号から枠順に変換して返します。
		/// </summary>
		/// <param name="horseHeadCount">総頭数</param>
		/// <param name="horseNumber">番号</param>
		/// <returns>枠順</returns>
		public static int ConvertToBracketNumberFromHorseNumber(int horseHeadCount, int horseNumber)
		{
			int bracketNumber = 0;
			// This is 8 minus the remainder of the field size divided by 8, and gives how many
			// leading numbers get a bracket of their own. For 12 runners, 12 mod 8 is 4, so the
			// result is 4.
			int halfCeilng = 8 - (horseHeadCount - (8 * (horseHeadCount / 8)));//半分の枠幅
			//16枠以上なら
			if (horseHeadCount >= 16)
			{
				// Numbers are paired two to a bracket by integer division: 13 gives 7, and 16
				// gives 8.
				bracketNumber = (horseNumber + 1) / 2;
				if (horseNumber == 15)
				{
					// With 18 runners, number 15 moves down to bracket 7. With 16 or 17 runners it
					// stays at 8.
					if (horseHeadCount == 18) { bracketNumber = 7; }
				}
				else if (horseNumber > 16)
				{
					// Numbers 17 and 18 land in bracket 8.
					bracketNumber = 8;
				}
			}
			//8以下なら
			else if (horseHeadCount <= 8)
			{
				// With eight or fewer runners, each number is its own bracket.
				bracketNumber = horseNumber;
			}
			//上記のいずれでもないなら・・
			else
			{
				//番号が頭数半分シーリング値以下なら
				if (horseNumber <= halfCeilng)
				{
					bracketNumber = horseNumber;
				}
				//上記以外なら
				else
				{
					// After the single-number brackets, numbers share brackets two at a time. With
					// 12 runners, 5 and 6 give 5, 7 and 8 give 6, and 11 and 12 give 8.
					bracketNumber = (horseNumber + 1 + halfCeilng) / 2;
				}
			}
			return bracketNumber;
		}
	}
}
