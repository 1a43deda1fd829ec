/*
 * Wraps one record-type tag as an enum value. It can be built from the enum, its integer or its
 * name, and it reports the value back as the member name.
 */
using System.ComponentModel;

namespace Caldavio.Code
{
	public class RecordTypeIdClass
	{
		public enum EnumerationRecordTypeId
		{
			None = 0,
			TK,
			RA,
			SE,
			HR,
			H1,
			H6,
			O1,
			O2,
			O3,
			O4,
			O5,
			O6,
			UM,
			KS,
			CH,
			BR,
			BN,
			RC,
			HN,
			SK,
			HC,
			YS,
			WH,
			WE,
			AV,
			JC,
			TC,
			CC,
			DM
		}
		
		private EnumerationRecordTypeId recordTypeIdEnumeration = EnumerationRecordTypeId.None;
		
		public RecordTypeIdClass()
		{
		}
		
		public RecordTypeIdClass(EnumerationRecordTypeId recordTypeIdEnumeration)
		{
			this.recordTypeIdEnumeration = recordTypeIdEnumeration;
		}
		
		public RecordTypeIdClass(int recordTypeIdEnumerationInt)
		{
			// The cast does not check the range: an integer with no matching member is kept as is,
			// and ToString then yields its digits instead of a name.
			recordTypeIdEnumeration = (EnumerationRecordTypeId) recordTypeIdEnumerationInt;
		}
		
		public RecordTypeIdClass(string recordTypeIdEnumerationString)
		{
			TypeConverter typeConverter = TypeDescriptor.GetConverter(typeof(EnumerationRecordTypeId));
			// The enum converter parses a member name such as "RA"; text it cannot parse makes it
			// throw. There is no setter, so the value is fixed once this constructor returns.
			recordTypeIdEnumeration = (EnumerationRecordTypeId) typeConverter.ConvertFromString((string) recordTypeIdEnumerationString);
		}

		public override string ToString()
		{
			return recordTypeIdEnumeration.ToString();
		}

		public EnumerationRecordTypeId RecordTypeIdEnumeration
		{
			get
			{
				return recordTypeIdEnumeration;
			}
		}
	}
}
