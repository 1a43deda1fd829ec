/*
 * Pairs a registry number with a horse name as two plain strings, set by the two-argument
 * constructor or by the setters with no checks. The parameterless constructor leaves both null.
 */
namespace Caldavio.Code
{
	public class PedigreeBasicClass
	{
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public PedigreeBasicClass()
        {
        }

        public PedigreeBasicClass(string breedingRegistryNumber, string horseName)
        {
            this.breedingRegistryNumber = breedingRegistryNumber;
            this.horseName = horseName;
        }

        /// <summary>
        /// Stored as text, so any leading zeros are kept.
        /// </summary>
        private string breedingRegistryNumber;
        private string horseName;

        /// <summary>
        /// 血統登録番号を取得/設定する
        /// </summary>
        public string BreedingRegistryNumber
        {
            get { return this.breedingRegistryNumber; }
            set { this.breedingRegistryNumber = value; }
        }

        /// <summary>
        /// 馬名を取得/設定する
        /// </summary>
        public string HorseName
        {
            get { return this.horseName; }
            set { this.horseName = value; }
        }
    }
}
