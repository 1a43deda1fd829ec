namespace JVLinkOperation
{
	/// <summary>
	/// 血統の簡易情報を保持するクラスです(繁殖登録番号と馬名)。
	/// </summary>
	public class PedigreeBasicContainer
	{
		/// <summary>
		/// string型プロパティであり、10桁の繁殖登録番号情報を取得・設定します。
		/// </summary>
		private string breedingRegistryNumber;
		/// <summary>
		/// string型プロパティであり、馬名情報を取得・設定します。
		/// </summary>
		private string horseName;
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public PedigreeBasicContainer()
		{
		}
		/// <summary>
		/// コンストラクタです。繁殖登録番号と馬名を受け取り、それぞれ保持します。
		/// </summary>
		/// <param name="breedingRegistryNumber"></param>
		/// <param name="horseName"></param>
		public PedigreeBasicContainer(string breedingRegistryNumber, string horseName)
		{
			// Strings are stored as given, with no length or null check.
			this.breedingRegistryNumber = breedingRegistryNumber;
			this.horseName = horseName;
		}
		/// <summary>
		/// string型プロパティであり、繁殖登録番号情報を取得・設定します。
		/// </summary>
		public string BreedingRegistryNumber
		{
			get { return breedingRegistryNumber; }
			set { breedingRegistryNumber = value; }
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
