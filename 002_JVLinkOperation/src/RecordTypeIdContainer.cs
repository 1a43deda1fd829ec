namespace JVLinkOperation
{
	/// <summary>
	/// レコードタイプIDコードから変換した文字列と、そのEnumerationタイプを保持するコンテナです。
	/// </summary>
	/// <remarks>
	/// ・根拠：C#のSDKとVB6のSDKのヘッダファイル定義
	/// </remarks>
	public class RecordTypeIdContainer
	{
		/// <summary>
		/// Enumerationはレコードタイプ(種別ID)のEnumerationです。
		/// </summary>
		public enum EnumerationRecordTypeId
		{
			/// <summary>
			/// 未設定です。
			/// </summary>
			None,
			//レース情報（馬毎レース情報主体より新レイアウト）
			/// <summary>
			/// TK競走馬マスタ
			/// </summary>
			TK,
			/// <summary>
			/// レース詳細（番組）：検索時の応答レコード
			/// </summary>
			RA, 
			/// <summary>
			/// 馬毎レース情報：検索時の応答レコード
			/// </summary>
			SE,
			/// <summary>
			/// レース詳細（払戻）：検索時の応答レコード
			/// </summary>
			HR,
			/// <summary>
			/// 票数情報：検索時の応答レコード
			/// </summary>
			H1,
			/// <summary>
			/// 票数情報：検索時の応答レコード
			/// </summary>
			H6,
			/// <summary>
			/// オッズ速報（単複枠）：検索時の応答レコード
			/// </summary>
			O1,
			/// <summary>
			/// オッズ速報（馬連）：検索時の応答レコード
			/// </summary>
			O2,
			/// <summary>
			/// オッズ速報（ワイド）：検索時の応答レコード
			/// </summary>
			O3,
			/// <summary>
			/// オッズ速報（馬単）：検索時の応答レコード
			/// </summary>
			O4,
			/// <summary>
			/// オッズ速報（３連複）：検索時の応答レコード
			/// </summary>
			O5,
			/// <summary>
			/// オッズ速報（３連単）：検索時の応答レコード
			/// </summary>
			O6,
			//マスタ情報
			/// <summary>
			/// 競争馬マスタ
			/// </summary>
			UM,
			/// <summary>
			/// 騎手マスタ
			/// </summary>
			KS,
			/// <summary>
			/// 調教師マスタ
			/// </summary>
			CH,
			/// <summary>
			/// 生産者マスタ
			/// </summary>
			BR,
			/// <summary>
			/// 馬主マスタ
			/// </summary>
			BN,
			/// <summary>
			/// 競走馬市場取引価格
			/// </summary>
			RC,
			//速報系
			/// <summary>
			/// 馬名の改名マスタ
			/// </summary>
			HN,
			/// <summary>
			/// 系統情報（産駒の結果）
			/// </summary>
			SK,
			/// <summary>
			/// 競走馬脚元情報
			/// </summary>
			HC,
			/// <summary>
			/// 騎手変更マスタ
			/// </summary>
			YS,
			/// <summary>
			/// 天候馬場状態
			/// </summary>
			WH,
			/// <summary>
			/// 競走馬取消・競走除外情報
			/// </summary>
			WE,
			/// <summary>
			/// 記者印情報
			/// </summary>
			AV,
			/// <summary>
			/// 調教師変更マスタ
			/// </summary>
			JC,
			/// <summary>
			/// 競走馬当日輸送情報・発表情報
			/// </summary>
			TC,
			/// <summary>
			/// 調教タイム情報
			/// </summary>
			CC,
			/// <summary>
			/// 対戦型データマイニング予想情報
			/// </summary>
			DM,
			/// <summary>
			/// 払戻情報（単複枠）
			/// </summary>
			O1S,
			/// <summary>
			/// 払戻情報（馬連）
			/// </summary>
			O2S
		}
		/// <summary>
		/// recordTypeIdEnumerationは保持するEnumerationを保持するメンバ変数です。
		/// </summary>
		private EnumerationRecordTypeId recordTypeIdEnumeration;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RecordTypeIdContainer()
		{
		}
		/// <summary>
		/// Enumerationを受け取り、Enumerationを保持します。
		/// </summary>
		/// <param name="recordTypeIdEnumeration">Enumeration</param>
		public RecordTypeIdContainer(EnumerationRecordTypeId recordTypeIdEnumeration)
		{
			// Only the enum name is kept. No label table exists for this type.
			this.recordTypeIdEnumeration = recordTypeIdEnumeration;
		}
		/// <summary>
		/// Enumeration型のintを受け取り、Enumerationに変換して保持します。
		/// </summary>
		/// <param name="recordTypeIdEnumerationInt">Enumeration型のint</param>
		public RecordTypeIdContainer(int recordTypeIdEnumerationInt)
		{
			// A plain cast with no range check. ToString then prints the number.
			this.recordTypeIdEnumeration = (EnumerationRecordTypeId)recordTypeIdEnumerationInt;
		}
		/// <summary>
		/// Enumeration型のString型を受け取り、Enumerationに変換して保持します。
		/// </summary>
		/// <param name="recordTypeIdEnumerationString">Enumeration型のString</param>
		public RecordTypeIdContainer(string recordTypeIdEnumerationString)
		{
			// Parses the record-type name, such as "RA". A digit string is taken as the numeric
			// value instead.
			this.recordTypeIdEnumeration = (EnumerationRecordTypeId)
				System.ComponentModel.TypeDescriptor.GetConverter(
				typeof(EnumerationRecordTypeId)).ConvertFromString(recordTypeIdEnumerationString);
		}
		/// <summary>
		/// Enumerationの名前を文字列で返します。
		/// </summary>
		/// <returns>文字列</returns>
		public override string ToString()
		{
			// Returns the enum member's name, so renaming a member changes this output.
			return recordTypeIdEnumeration.ToString();
		}
		/// <summary>
		/// recordTypeIdEnumerationプロパティです
		/// </summary>
		public EnumerationRecordTypeId RecordTypeIdEnumeration { get { return this.recordTypeIdEnumeration; } }
	}
}
