/*
 * Wraps one betting-ticket kind as an enum and maps it to and from a display label through a
 * string array indexed by the enum's integer value.
 */
using System.ComponentModel;

namespace Caldavio.Code
{
	public class TicketTypeClass
	{
		public enum EnumerationTicketType
		{
			None = 0,
			Win,
			Place,
			BracketQuinella,
			Quinella,
			Wide,
			Exacta,
			Trio,
			Trifecta
		}

		private EnumerationTicketType ticketTypeEnumeration = EnumerationTicketType.None;

		/// <summary>
		/// The label order must mirror the enum, because both ToString and the string constructor
		/// rely on index i meaning enum value i.
		/// </summary>
		private string[] ticketTypeStrings = { "", "単勝", "複勝", "枠連", "馬連", "ワイド", "馬単", "３連複", "３連単" };

#region Constructors
		/// <summary>
		/// クラスのデフォルト コンストラクタです
		/// </summary>
		public TicketTypeClass()
		{
		}

		/// <summary>
		/// EnumerationTicketType型のticketTypeを引数にもつクラスのコンストラクタです
		/// </summary>
		/// <param name="ticketTypeEnumeration">
		/// EnumerationTicketType型のticketType
		/// </param>
		public TicketTypeClass(EnumerationTicketType ticketTypeEnumeration)
		{
			this.ticketTypeEnumeration = ticketTypeEnumeration;
		}

		public TicketTypeClass(int ticketTypeInt)
		{
			// Unchecked cast: values outside 0 to 8 are kept, and then ToString and TicketTypeName
			// throw IndexOutOfRangeException.
			ticketTypeEnumeration = (EnumerationTicketType) ticketTypeInt;
		}

		/// <summary>
		/// 引数にstring型のticketTypeをもつクラスのコンストラクタです
		/// </summary>
		/// <param name="ticketTypeString">string型のticketTypeString</param>
		public TicketTypeClass(string ticketTypeString)
		{
			// Labels are matched exactly. For example, the label at index 4 yields Quinella, while
			// anything unmatched, including null, leaves 0 and so None.
			int typeInt = 0;
			for (int i = 0; i < ticketTypeStrings.Length; i ++)
			{
				if (ticketTypeStrings[i] == ticketTypeString)
				{
					typeInt = i;
					break;
				}
			}
			TypeConverter typeConverter = TypeDescriptor.GetConverter(typeof(EnumerationTicketType));
			// Round-trips the index through its digit string and the enum converter, which gives
			// the same result as casting the index.
			ticketTypeEnumeration = (EnumerationTicketType) typeConverter.ConvertFromString((string) typeInt.ToString());
		}
#endregion

#region Public Methods
		/// <summary>
		/// ticketTypeをstringに変換して返します
		/// </summary>
		/// <returns>
		/// ticketTypeのstringを返します
		/// </returns>
		public override string ToString()
		{
			return ticketTypeStrings[(int) ticketTypeEnumeration];
		}
#endregion

#region Properties
		public string[] TicketTypeStrings
		{
			get
			{
				return ticketTypeStrings;
			}
		}

		public string TicketTypeName
		{
			get
			{
				// Goes through ToString, so it shares its index lookup and its failure on
				// out-of-range values.
				return this.ToString();
			}
		}

		public EnumerationTicketType TicketTypeEnumeration
		{
			get
			{
				return ticketTypeEnumeration;
			}
		}
#endregion
		
	}
}
