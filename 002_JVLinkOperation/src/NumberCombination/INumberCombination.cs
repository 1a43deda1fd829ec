/*
 * Serves as the serializable base for number combinations and carries one cached combination
 * string as a data member. The KnownType attributes let DataContract serialization accept
 * NumberCombination2 and NumberCombination3 where this type is declared.
 */
using System.Runtime.Serialization;

namespace JVLinkOperation.NumberCombination
{
	/// <summary>
	/// 数値の組み合わせを表すデータクラスです。
	/// </summary>
	[DataContract]
	[KnownType(typeof(NumberCombination2))]
	[KnownType(typeof(NumberCombination3))]
	public class INumberCombination
	{
		/// <summary>
		/// 数値組み合わせの文字列をキャッシュします。
		/// </summary>
		protected string
			cachedNumberCombinationString;

		/// <summary>
		/// 数値の組み合わせの文字列を取得・設定します。
		/// </summary>
		[DataMember]
		public string CachedNumberCombinationString
		{
			get { return cachedNumberCombinationString; }
			set { cachedNumberCombinationString = value; }
		}
	}
}
