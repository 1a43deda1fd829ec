/*
 * Converts between a betting-ticket type held as an enum value, its int code and its Japanese
 * name. The name table is indexed by the enum's numeric value. The string constructor finds a
 * name's position and turns it into the enum, while ToString and TicketTypeName look the name up
 * the other way. The stored type cannot be changed after construction, since its property has no
 * setter.
 */
namespace JVLinkOperation
{
    /// <summary>
    /// 馬券種別の入物です。
    /// </summary>
	public class TicketTypeContainer
	{
		//--------------------------------------------------
		//定数・列挙型の定義
		//--------------------------------------------------
		/// <summary>
		/// 馬券種別の列挙型です。
		/// </summary>
		public enum EnumerationTicketType
		{
            /// <summary>
            /// なし
            /// </summary>
            None = 0,
            /// <summary>
            /// 単勝
            /// </summary>
			Win = 1,
            /// <summary>
            /// 複勝
            /// </summary>
			Place = 2,
            /// <summary>
            /// 枠連
            /// </summary>
			BracketQuinella = 3,
            /// <summary>
            /// 馬連
            /// </summary>
			Quinella = 4,
            /// <summary>
            /// ワイド
            /// </summary>
			Wide = 5,
            /// <summary>
            /// 馬単
            /// </summary>
			Exacta = 6,
            /// <summary>
            /// ３連複
            /// </summary>
			Trio = 7,
            /// <summary>
            /// ３連単
            /// </summary>
			Trifecta = 8
		}

		//--------------------------------------------------
		//メンバ変数
		//--------------------------------------------------
		private EnumerationTicketType ticketTypeEnumeration;
		/// <summary>
		/// Entry i is the name for enum value i, so the order must match EnumerationTicketType;
		/// entry 0 is the empty name used for None.
		/// </summary>
		private string[] ticketTypeStrings = new string[] {"", "単勝", "複勝", "枠連", "馬連", "ワイド", "馬単", "３連複", "３連単"};

		//--------------------------------------------------
		//コンストラクタ
		//--------------------------------------------------
        /// <summary>
        /// TicketTypeContainerクラスのインスタンスを初期化します。
        /// </summary>
		public TicketTypeContainer()
		{

		}

        /// <summary>
        /// TicketTypeContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="ticketTypeEnumeration">馬券種別</param>
		public TicketTypeContainer(EnumerationTicketType ticketTypeEnumeration)
		{
			this.ticketTypeEnumeration = ticketTypeEnumeration;
		}

        /// <summary>
        /// TicketTypeContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="ticketTypeInt">馬券種別</param>
		public TicketTypeContainer(int ticketTypeInt)
		{
			// The cast accepts any int; a value outside 0 to 8 is stored anyway and later makes
			// ToString throw IndexOutOfRangeException.
			this.ticketTypeEnumeration = (EnumerationTicketType)ticketTypeInt;
		}

        /// <summary>
        /// TicketTypeContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="ticketTypeString">馬券種別</param>
		public TicketTypeContainer(string ticketTypeString)
		{
			int ticketTypeInt = 0;
			// This is a linear search for an exact match. Both an unknown name and the empty
			// string leave ticketTypeInt at 0, which gives None. Example: "馬連" is found at index
			// 4.
			for(int counter = 0;counter < this.ticketTypeStrings.Length;counter++)
			{
				if(this.ticketTypeStrings[counter] == ticketTypeString)
				{
					ticketTypeInt = counter;
					break;
				}
			}
			// The index goes through its decimal text and the enum's type converter, so "4"
			// becomes Quinella, the same value a direct cast of 4 would give.
			this.ticketTypeEnumeration = (EnumerationTicketType)System.ComponentModel.TypeDescriptor.GetConverter(typeof(EnumerationTicketType)).ConvertFromString(ticketTypeInt.ToString());
		}

		//--------------------------------------------------
		//メソッド
		//--------------------------------------------------
        /// <summary>
        /// オブジェクトの文字列表現を返します。
        /// </summary>
		public override string ToString()
		{
			// A default-constructed instance holds None and returns the empty string at index 0.
			return(this.ticketTypeStrings[(int)this.ticketTypeEnumeration]);
		}

		//--------------------------------------------------
		//プロパティ
		//--------------------------------------------------
        /// <summary>
        /// 馬券種別名の配列を取得します。
        /// </summary>
		public string[] TicketTypeStrings
		{
			get
			{
				// Returns the instance's own array, so editing an entry changes what ToString
				// returns for this instance only; each instance builds its own array.
				return(this.ticketTypeStrings);
			}
		}

        /// <summary>
        /// 馬券種別を取得します。
        /// </summary>
		public string TicketTypeName
		{
			get
			{
				return(this.ToString());
			}
		}

        /// <summary>
        /// 馬券種別を取得します。
        /// </summary>
		public EnumerationTicketType TicketTypeEnumeration
		{
			get
			{
				return(this.ticketTypeEnumeration);
			}
		}
	}
}
