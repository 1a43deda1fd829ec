/*
 * Root record of one race analysis, grouping output, race and ticket data; SerializeOperation
 * writes and reads it as XML with DataContractSerializer.
 */
using JVLinkOperation.NumberCombination;
using System.Runtime.Serialization;

namespace AnalysisResultOutputOperation.XML
{
	/// <summary>
	/// Ticket members are declared as INumberCombination, so the concrete types must be listed here
	/// for DataContractSerializer to write and read them.
	/// </summary>
	[KnownType(typeof(NumberCombination2))]
	[KnownType(typeof(NumberCombination3))]
	[DataContract()]
	public class AnalysisResult
	{
		private OutputInformation outputInformation;
		[DataMember()]
		public OutputInformation OutputInformation { get { return outputInformation; } set { outputInformation = value; } }

		private RaceInformation raceInformation;
		[DataMember()]
		public RaceInformation RaceInformation { get { return raceInformation; } set { raceInformation = value; } }

		private TicketInformation ticketInformation;
		[DataMember()]
		public TicketInformation TicketInformation { get { return ticketInformation; } set { ticketInformation = value; } }
	}
}
