/*
 * Holds one TicketContainer per bet type: bracket quinella, quinella, exacta and trio. Each starts
 * null, and DataContractSerializer writes a null container as a nil element, which reads back as
 * null.
 */
using System.Runtime.Serialization;

namespace AnalysisResultOutputOperation.XML
{
	[DataContract()]
	public class TicketInformation
	{
		private TicketContainer bracketQuinellaTicketContainer;
		[DataMember()]
		public TicketContainer BracketQuinellaTicketContainer { get { return bracketQuinellaTicketContainer; } set { bracketQuinellaTicketContainer = value; } }

		private TicketContainer quinellaTicketContainer;
		[DataMember()]
		public TicketContainer QuinellaTicketContainer { get { return quinellaTicketContainer; } set { quinellaTicketContainer = value; } }

		private TicketContainer exactaTicketContainer;
		[DataMember()]
		public TicketContainer ExactaTicketContainer { get { return exactaTicketContainer; } set { exactaTicketContainer = value; } }

		/// <summary>
		/// Without Order values DataContractSerializer writes these members alphabetically, so
		/// exacta precedes quinella in the XML.
		/// </summary>
		private TicketContainer trioTicketContainer;
		[DataMember()]
		public TicketContainer TrioTicketContainer { get { return trioTicketContainer; } set { trioTicketContainer = value; } }
	}
}
