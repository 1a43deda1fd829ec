/*
 * Holds the tickets for one race, identified by date, racecourse, race number and ticket type, and
 * shows them for betting through BetExplorer dialogs. A caller sets the race fields through the
 * second constructor or the properties, adds tickets with AddTicket or the Tickets setter, and
 * then calls BetTickets. BetTickets splits the list into consecutive batches whose amounts total
 * no more than 990,000 and opens one dialog per batch, each with the same race fields and
 * settings. Dispose clears every field, including the ticket list, and the nested
 * BetTicketsNullException reports an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JVLinkOperation;
using Caldavio.Setting;

namespace Caldavio.Bet
{
    /// <summary>
    /// 投票クラス
    /// </summary>
    public class Bet : IDisposable
    {
        /// <summary>
        /// 投票チケットリスト
        /// </summary>
        private List<BetTicketClass> tickets = new List<BetTicketClass>();
        /// <summary>
        /// 競馬場の開催年月日
        /// </summary>
        private DateTime raceDate;
        /// <summary>
        /// 競馬場
        /// </summary>
        private RaceLocationContainer raceLocation;
        /// <summary>
        /// 開催Ｒ
        /// </summary>
        private int raceNumber;
        /// <summary>
        /// 投票の馬券種別
        /// </summary>
        private TicketTypeContainer ticketType;
        /// <summary>
        /// 投票実行時の設定
        /// </summary>
        private Settings settings;

        /// <summary>
        /// 初期化
        /// </summary>
        public Bet()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="raceDate">競馬場の開催年月日</param>
        /// <param name="raceLocation">競馬場</param>
        /// <param name="raceNumber">開催Ｒ</param>
        /// <param name="ticketType">投票の馬券種別</param>
        /// <param name="settings">投票実行時の設定</param>
        public Bet(DateTime raceDate, RaceLocationContainer raceLocation, int raceNumber, TicketTypeContainer ticketType, Settings settings)
        {
            // These values are not checked here; BetTickets hands them unchanged to each
            // BetExplorer it creates.
            this.raceDate = raceDate;
            this.raceLocation = raceLocation;
            this.raceNumber = raceNumber;
            this.ticketType = ticketType;
            this.settings = settings;
        }

        /// <summary>
        /// Dispose sets the list to null, so a later AddTicket or BetTickets call on this instance
        /// throws NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            this.tickets = null;
            this.raceDate = DateTime.MinValue;
            this.raceLocation = null;
            this.raceNumber = 0;
            this.ticketType = null;
            this.settings = null;
        }

        /// <summary>
        /// チケットを追加する
        /// </summary>
        /// <param name="ticket">BetTicketClassのチケット</param>
        public void AddTicket(BetTicketClass ticket)
        {
            // Tickets are appended in call order with no null or duplicate check, and that order
            // decides how BetTickets groups them into batches.
            tickets.Add(ticket);
        }

        /// <summary>
        /// 投票画面を作成し、指定された馬券を投票を行う
        /// </summary>
        /// <param name="isAutomaticBet">自動投票かどうか</param>
        public void BetTickets(bool isAutomaticBet)
        {
            // An empty list stops here before any dialog is shown, so the count in the message is
            // always 0.
            if (tickets.Count.Equals(0))
            {
                string exceptionMessage = "投票する馬券が指定されていません。betTickets.Count=" + tickets.Count.ToString();
                throw new Exceptions.BetTicketsNullException(exceptionMessage);
            }
            // ticketStartIndex survives each pass of the do loop: after a batch it holds the index
            // just past that batch, where the next scan begins.
            int ticketStartIndex = 0;
            int ticketLength = 0;
            bool isNextRowExist = true;
            do
            {
                ticketLength = 0;
                int sumOfBetAmounts = 0;
                // With amounts 500,000, 400,000 and 200,000, the third ticket lifts the sum to
                // 1,100,000, so the first batch is tickets 0 and 1 and the scan restarts at index
                // 2; there the last ticket sets ticketStartIndex to 3 and ends the loop, giving a
                // second batch of ticket 2 alone.
                for (int i = ticketStartIndex; i < tickets.Count; i++)
                {
                    //付き単位数+1

                    ticketLength++;
                    sumOfBetAmounts += tickets[i].BetAmount;

                    // The ticket that pushes the total above 990,000 is dropped from this batch
                    // and becomes the start of the next, unless it is the batch's first: a single
                    // ticket above 990,000 makes a batch of its own.
                    if (sumOfBetAmounts > 990000 && ticketLength > 1)
                    {
                        //合計金額が99万を超えるので、単位数-1
                        ticketLength--;
                        sumOfBetAmounts -= tickets[i].BetAmount;

                        //次の開始行を設定
                        ticketStartIndex = i;

                        break;
                    }
                    else
                    {
                        // Reaching the last ticket without going over the limit closes the final
                        // batch; setting ticketStartIndex one past it lets the GetRange arithmetic
                        // below work the same for both exits.
                        if (i == (tickets.Count) - 1)
                        {
                            ticketStartIndex = i + 1;
                            isNextRowExist = false;
                            break;
                        }
                    }
                }

                // ticketStartIndex now points just past the current batch, so subtracting
                // ticketLength gives the batch's first index.
                List<BetTicketClass> ticketAfterCalculated = tickets.GetRange(ticketStartIndex - ticketLength, ticketLength);

                // The using block disposes each BetExplorer once ShowDialog returns, and the next
                // batch is opened only after that.
                using (BetExplorer betExplorer = new BetExplorer(this.raceDate, this.raceLocation, this.raceNumber, this.ticketType, ticketAfterCalculated, this.settings, isAutomaticBet))
                {
                    betExplorer.ShowDialog();
                }
            } while (isNextRowExist == true);
        }

        /// <summary>
        /// チケット情報（オッズ合わせ投票の場合）
        /// </summary>
        public List<BetTicketClass> Tickets
        {
            // Replacing the list here also replaces what BetTickets batches; a null value makes
            // BetTickets throw NullReferenceException.
            get { return this.tickets; }
            set { this.tickets = value; }
        }
        /// <summary>
        /// 競馬場の開催年月日
        /// </summary>
        public DateTime RaceDate
        {
            get { return this.raceDate; }
            set { this.raceDate = value; }
        }
        /// <summary>
        /// 競馬場
        /// </summary>
        public RaceLocationContainer RaceLocation
        {
            get { return this.raceLocation; }
            set { this.raceLocation = value; }
        }
        /// <summary>
        /// 開催Ｒ
        /// </summary>
        public int RaceNumber
        {
            get { return this.raceNumber; }
            set { this.raceNumber = value; }
        }
        /// <summary>
        /// 投票の馬券種別
        /// </summary>
        public TicketTypeContainer TicketType
        {
            get { return this.ticketType; }
            set { this.ticketType = value; }
        }

        /// <summary>
        /// Bet系クラスで使用する例外のクラス
        /// </summary>
        public class Exceptions
        {
            /// <summary>
            /// 基本クラス
            /// </summary>
            public class BetExceptions : JVExceptions.Exception.ExceptionClass
            {
                public BetExceptions()
                    : base()
                {

                }

                public BetExceptions(string message)
                    : base(message)
                {

                }
            }

            /// <summary>
            /// 投票馬券リストでnullもしくは0を受けた場合
            /// </summary>
            public class BetTicketsNullException : BetExceptions
            {
                /// <summary>
                /// Used by the parameterless constructor; BetTickets passes its own message with
                /// the count instead.
                /// </summary>
                public const string MESSAGE = "投票する馬券が指定されていません。";

                public BetTicketsNullException()
                    : base(MESSAGE)
                {

                }

                public BetTicketsNullException(string message)
                    : base(message)
                {

                }
            }
        }
    }
}
