/*
 * Stores one ground-condition value as an enum and turns it into a display label, using the enum's
 * integer value as an index into a parallel string array.
 */
using System.ComponentModel;

namespace Caldavio.Code
{
	public class RidingGroundStatusClass
	{
		public enum EnumerationRidingGroundStatus
		{
			None = 0,
			Firm,
			Good,
			Yielding,
			Soft
		}

		private EnumerationRidingGroundStatus ridingGroundStatusEnumeration = EnumerationRidingGroundStatus.None;

		/// <summary>
		/// The order must match the enum: index 0 is the label for None and index 4 the label for
		/// Soft, so adding an enum member without a label here breaks ToString.
		/// </summary>
		private string[] ridingGroundStatus = { "未設定", "良", "稍重", "重", "不良" };

		public RidingGroundStatusClass()
		{
		}

		public RidingGroundStatusClass(EnumerationRidingGroundStatus ridingGroundStatusEnumeration)
		{
			this.ridingGroundStatusEnumeration = ridingGroundStatusEnumeration;
		}

		public RidingGroundStatusClass(int ridingGroundStatusEnumerationInt)
		{
			// No range check is made: values outside 0 to 4 are accepted here and then make
			// ToString throw IndexOutOfRangeException.
			ridingGroundStatusEnumeration = (EnumerationRidingGroundStatus) ridingGroundStatusEnumerationInt;
		}

		public RidingGroundStatusClass(string ridingGroundStatusEnumerationString)
		{
			TypeConverter typeConverter = TypeDescriptor.GetConverter(typeof(EnumerationRidingGroundStatus));
			// The enum converter parses a member name such as Good; text it cannot parse throws.
			ridingGroundStatusEnumeration = (EnumerationRidingGroundStatus) typeConverter.ConvertFromString((string) ridingGroundStatusEnumerationString);
		}

		public override string ToString()
		{
			return ridingGroundStatus[(int) ridingGroundStatusEnumeration];
		}

		public string[] RidingGroundStatus
		{
			get
			{
				return ridingGroundStatus;
			}
		}

		public EnumerationRidingGroundStatus RidingGroundStatusEnumeration
		{
			get
			{
				return ridingGroundStatusEnumeration;
			}
		}
	}
}
