namespace JVLinkOperation.Odds
{
	/// <summary>
	/// オッズを管理するクラスです。
	/// </summary>
	public class OddsContainer
	{
		/// <summary>
		/// ステータスです。
		/// </summary>
		public readonly string[]
			STATUS = new string[] { "未設定", "通常", "無投票", "発売前取消", "発売後取消", "登録なし" };

		/// <summary>
		/// ステータスの列挙型です。
		/// </summary>
		public enum EnumerationStatus
		{
			/// <summary>
			/// The order must match the STATUS array, because StatusString indexes it by this
			/// value.
			/// </summary>
			None,
			Normal,
			NoBet,
			CancelBeforeRelease,
			CancelAfterRelease,
			NoRegistry
		}

		/// <summary>
		/// ステータスの列挙型です。
		/// </summary>
		private EnumerationStatus
			statusEnumeration;

		/// <summary>
		/// オッズです。
		/// </summary>
		private double
			odds;

		/// <summary>
		/// 空のオブジェクトを生成します。
		/// </summary>
		public OddsContainer()
		{
		}

		/// <summary>
		/// 値を設定してオブジェクトを生成します。
		/// </summary>
		/// <param name="statusEnumeration">ステータス。</param>
		/// <param name="odds">オッズ。</param>
		public OddsContainer(
			EnumerationStatus statusEnumeration,
			double odds)
		{
			this.statusEnumeration = statusEnumeration;
			this.odds = odds;
		}

		/// <summary>
		/// オッズの文字列よりオブジェクトを生成します。
		/// </summary>
		/// <param name="oddsString">オッズの文字列。</param>
		public OddsContainer(
			string oddsString)
		{
			double
				odds = 0;

			// An all-zero text ("0000") is NoBet and any other number Normal; every other status
			// ends up with 0.0.
			if (oddsString != new string('0', oddsString.Length) && double.TryParse(oddsString, out odds))
			{
				this.statusEnumeration = EnumerationStatus.Normal;
			}
			else if (oddsString == new string('0', oddsString.Length))
			{
				this.statusEnumeration = EnumerationStatus.NoBet;
			}
			else if (oddsString == new string('-', oddsString.Length))
			{
				this.statusEnumeration = EnumerationStatus.CancelBeforeRelease;
			}
			else if (oddsString == new string('*', oddsString.Length))
			{
				this.statusEnumeration = EnumerationStatus.CancelAfterRelease;
			}
			else if (oddsString == new string(' ', oddsString.Length))
			{
				this.statusEnumeration = EnumerationStatus.NoRegistry;
			}
			else
			{
				this.statusEnumeration = EnumerationStatus.None;
			}

			// The text carries odds in tenths, so "0123" gives 12.3.
			odds = odds / 10.0;

			this.odds = odds;
		}



		/// <summary>
		/// ステータスを取得・設定します。
		/// </summary>
		public EnumerationStatus
			StatusEnumeration
		{
			get
			{
				return this.statusEnumeration;
			}

			set
			{
				this.statusEnumeration = value;
			}
		}

		/// <summary>
		/// ステータスを文字列で取得します。
		/// </summary>
		public string
			StatusString
		{
			get
			{
				// The cast relies on the enum values being 0 to 5 in STATUS order; a value outside
				// that range throws.
				return this.STATUS[(int)this.statusEnumeration];
			}
		}

		/// <summary>
		/// オッズを取得・設定します。
		/// </summary>
		public double
			Odds
		{
			get
			{
				return this.odds;
			}

			set
			{
				this.odds = value;
			}
		}
	}
}
