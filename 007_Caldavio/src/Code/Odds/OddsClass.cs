using System;
using Caldavio.Code.Odds;

namespace Caldavio.Code.Odds
{
	/// <summary>
	/// オッズクラス
	/// </summary>
	public class OddsClass
	{
		public enum EnumerationStatus
		{
			None,
			Normal,
			NoBet,
			CancelBeforeRelease,
			CancelAfterRelease,
			NoRegistry
		}

		/// <summary>
		/// The entries are indexed by the EnumerationStatus value, so their order must follow the
		/// enum.
		/// </summary>
		public readonly string[] STATUS = new string[]{ "未設定", "通常", "無投票", "発売前取消", "発売後取消", "登録なし" };

		private EnumerationStatus statusEnumeration;
		private double odds;

		#region コンストラクタ

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		public OddsClass()
		{
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="statusEnumeration"></param>
		/// <param name="odds"></param>
		public OddsClass(EnumerationStatus statusEnumeration, double odds)
		{
			this.statusEnumeration = statusEnumeration;
			this.odds = odds;
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		public OddsClass(string oddsString)
		{
			//おっず
			try
			{
				double odds = Convert.ToDouble(oddsString);
				// The field carries one implied decimal place, so "0123" becomes 12.3.
				odds = odds/10;
				this.odds = odds;

				// A field made entirely of zeros parses successfully as odds 0, which marks no
				// votes (NoBet).
				statusEnumeration = odds == 0 ? EnumerationStatus.NoBet : EnumerationStatus.Normal;
			}
				//おっず取れん
			catch
			{
				// This is reached only when the parse fails. Each status is recognised by the
				// whole field being filled with one fill character; zeros parse above.
				if (oddsString == new string('0', oddsString.Length))
				{
					statusEnumeration = EnumerationStatus.NoBet;
				}
				else if (oddsString == new string('-', oddsString.Length))
				{
					statusEnumeration = EnumerationStatus.CancelBeforeRelease;
				}
				else if (oddsString == new string('*', oddsString.Length))
				{
					statusEnumeration = EnumerationStatus.CancelAfterRelease;
				}
				else if (oddsString == new string(' ', oddsString.Length))
				{
					statusEnumeration = EnumerationStatus.NoRegistry;
				}
				else
				{
					// Any other unparsable text falls back to None, and the odds stay at 0.
					statusEnumeration = EnumerationStatus.None;
				}
			}

		}

		#endregion

		#region プロパティメソッド


		/// <summary>
		/// ステータスを示す列挙体を返す / セットする
		/// </summary>
		public EnumerationStatus StatusEnumeration
		{
			get{ return statusEnumeration; }
			set{ statusEnumeration = value; }
		}

		/// <summary>
		/// ステータスを示す文字列を返す
		/// </summary>
		public string StatusString
		{
			get{ return STATUS[(int)statusEnumeration]; }
		}

		/// <summary>
		/// オッズ
		/// </summary>
		public double Odds
		{
			get{ return odds; }
			set{ odds = value; }
		}

		#endregion
	}
}
