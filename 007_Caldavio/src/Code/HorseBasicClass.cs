/*
 * Pairs a horse's registry number with its name. Both are plain strings set by the two-argument
 * constructor or the setters with no checks, and both stay null after the parameterless
 * constructor.
 */
namespace Caldavio.Code
{
	/// <summary>
	/// 馬の基本情報を格納するクラスです。
	/// </summary>
	public class HorseBasicClass
	{
        #region コンストラクタ
        public HorseBasicClass()
		{
		}

        public HorseBasicClass(string pedigreeRegistryNumber, string horseName)
		{
            this.pedigreeRegistryNumber = pedigreeRegistryNumber;
            this.horseName = horseName;
		}
        #endregion

        /// <summary>
        /// Text rather than a number, so leading zeros are kept.
        /// </summary>
        private string pedigreeRegistryNumber;
        private string horseName;

        /// <summary>
        /// 血統登録番号を取得/設定します。
        /// </summary>
        public string PedigreeRegistryNumber
        {
            get { return this.pedigreeRegistryNumber; }
            set { this.pedigreeRegistryNumber = value; }
        }

        /// <summary>
        /// 名前を取得/設定します。
        /// </summary>
        public string HorseName
        {
            get { return this.horseName; }
            set { this.horseName = value; }
        }
	}
}
