/*
 * Pairs a ticket type and number combination with its payoff, as a data contract record.
 */
using JVLinkOperation.NumberCombination;
using System.Runtime.Serialization;

namespace AnalysisResultOutputOperation.XML
{
	[DataContract()]
	public class RaceResult
	{
		private JVLinkOperation.TicketTypeContainer.EnumerationTicketType ticketType;
		[DataMember()]
		public JVLinkOperation.TicketTypeContainer.EnumerationTicketType TicketType { get { return ticketType; } set { ticketType = value; } }

		/// <summary>
		/// Declared as an interface, so its runtime type must be a known type of the serializer in
		/// use, such as those listed on AnalysisResult.
		/// </summary>
		private JVLinkOperation.NumberCombination.INumberCombination numberCombination;
		[DataMember()]
		public JVLinkOperation.NumberCombination.INumberCombination NumberCombination { get { return numberCombination; } set { numberCombination = value; } }

		private int payoff;
		[DataMember()]
		public int Payoff { get { return payoff; } set { payoff = value; } }
	}
}
