/*
 * One bet within an analysis: ticket type, the numbers backed, their odds and the stake.
 */
using System.Runtime.Serialization;

namespace AnalysisResultOutputOperation.XML
{
    [DataContract()]
    public class Ticket
    {
        private JVLinkOperation.TicketTypeContainer.EnumerationTicketType ticketType;
        [DataMember()]
        public JVLinkOperation.TicketTypeContainer.EnumerationTicketType TicketType { get { return ticketType; } set { ticketType = value; } }

        /// <summary>
        /// Must hold a type the serializer knows, such as NumberCombination2 or NumberCombination3
        /// listed on AnalysisResult; any other concrete type makes DataContractSerializer fail.
        /// </summary>
        private JVLinkOperation.NumberCombination.INumberCombination numberCombination;
        [DataMember()]
        public JVLinkOperation.NumberCombination.INumberCombination NumberCombination { get { return numberCombination; } set { numberCombination = value; } }

        private double odds;
        [DataMember()]
        public double Odds { get { return odds; } set { odds = value; } }

        private int betAmount;
        [DataMember()]
        public int BetAmount { get { return betAmount; } set { betAmount = value; } }
    }
}
