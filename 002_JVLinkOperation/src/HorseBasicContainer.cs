namespace JVLinkOperation
{
	/// <summary>
	/// 馬の簡易情報を保持するクラスです(血統登録番号と馬名)。
	/// </summary>
	public class HorseBasicContainer
	{
		/// <summary>
		/// string型プロパティであり、10桁の血統登録番号情報を取得・設定します。
		/// </summary>
		private string pedigreeRegistryNumber;
		/// <summary>
		/// string型プロパティであり、馬名情報を取得・設定します。
		/// </summary>
		private string horseName;
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public HorseBasicContainer()
		{
		}
		/// <summary>
		/// コンストラクタです。血統登録番号と馬名を受け取り、それぞれ保持します。
		/// </summary>
		/// <param name="pedigreeRegistryNumber"></param>
		/// <param name="horseName"></param>
		public HorseBasicContainer(string pedigreeRegistryNumber, string horseName)
		{
			// Strings are stored as given, with no length or null check.
			this.pedigreeRegistryNumber = pedigreeRegistryNumber;
			this.horseName = horseName;
		}
		/// <summary>
		/// string型プロパティであり、血統登録番号情報を取得・設定します。
		/// </summary>
		public string PedigreeRegistryNumber
		{
			get { return pedigreeRegistryNumber; }
			set { pedigreeRegistryNumber = value; }
		}
		/// <summary>
		/// string型プロパティであり、馬名情報を取得・設定します。
		/// </summary>
		public string HorseName
		{
			get { return horseName; }
			set { horseName = value; }
		}
	}
}
