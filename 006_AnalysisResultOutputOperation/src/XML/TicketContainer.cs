/*
 * Groups the tickets of one bet type with their recovery rate; Tickets stays null until a list is
 * assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AnalysisResultOutputOperation.XML
{
	public class TicketContainer
	{
		private double recoveryRate;
		[DataMember()]
		public double RecoveryRate { get { return recoveryRate; } set { recoveryRate = value; } }

		private List<Ticket> tickets;
		[DataMember()]
		public List<Ticket> Tickets { get { return tickets; } set { tickets = value; } }
	}
}
