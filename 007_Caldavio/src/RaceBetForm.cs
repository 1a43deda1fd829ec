using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using AnalysisResultOutputOperation;
using AnalysisResultOutputOperation.XML;
using JVLinkOperation;
using JVLinkOperation.NumberCombination;
using Caldavio.Bet;
using Caldavio.Code.NumberCombination;
using Caldavio.EventArg;
using Caldavio.OB30;
using Caldavio.RA;

namespace Caldavio
{
    /// <summary>
    /// 馬券購入フォームです。分析画面の買い目候補を馬券種別ごとに金額付きで表示し、保存と投票を行います。
    /// </summary>
    public class RaceBetForm : Form
    {
        /// <summary>タブの順の馬券種別</summary>
        private static readonly TicketTypeContainer.EnumerationTicketType[] TICKET_TYPES = {
            TicketTypeContainer.EnumerationTicketType.BracketQuinella, TicketTypeContainer.EnumerationTicketType.Quinella,
            TicketTypeContainer.EnumerationTicketType.Exacta, TicketTypeContainer.EnumerationTicketType.Trio };

        /// <summary>金額の初期値（円）</summary>
        public const int DEFAULT_BET_AMOUNT = 100;

        private DateTime raceDate;
        private RaceLocationContainer raceLocation;
        private int raceTime;
        private int raceDay;
        private int raceNumber;
        private MainForm mainForm;
        private RAClass ra;

        internal TabControl ticketTC;
        internal DataGridView[] ticketDGVs = new DataGridView[TICKET_TYPES.Length];
        internal CheckBox automaticBetCB;
        internal Label statusL;

        public RaceBetForm(DateTime raceDate, RaceLocationContainer raceLocation, int raceTime, int raceDay, int raceNumber, OB30Class ob30, RaceAnalysisForm owner, MainForm mainForm)
        {
            this.raceDate = raceDate;
            this.raceLocation = raceLocation;
            this.raceTime = raceTime;
            this.raceDay = raceDay;
            this.raceNumber = raceNumber;
            this.mainForm = mainForm;
            InitializeComponent();
            owner.ReloadRaceBetEvent += new RaceAnalysisForm.ReloadRaceBetEventHandler(Reload);
        }

        private void InitializeComponent()
        {
            this.ticketTC = new TabControl();
            this.automaticBetCB = new CheckBox();
            this.statusL = new Label();
            Button saveB = new Button();
            Button betB = new Button();
            Panel buttonPanel = new Panel();

            for (int i = 0; i < TICKET_TYPES.Length; i++)
            {
                DataGridView grid = new DataGridView();
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.RowHeadersVisible = false;
                grid.Dock = DockStyle.Fill;
                grid.Columns.Add("number", "No.");
                grid.Columns.Add("combination", "組番");
                grid.Columns.Add("odds", "オッズ");
                grid.Columns.Add("axisDegree", "軸度");
                grid.Columns.Add("percentage", "比率");
                grid.Columns.Add("betAmount", "金額");
                for (int c = 0; c < 5; c++)
                {
                    grid.Columns[c].ReadOnly = true;
                }
                this.ticketDGVs[i] = grid;
                TabPage page = new TabPage(new TicketTypeContainer(TICKET_TYPES[i]).ToString());
                page.Controls.Add(grid);
                this.ticketTC.TabPages.Add(page);
            }
            this.ticketTC.Dock = DockStyle.Fill;

            saveB.Text = "保存";
            saveB.SetBounds(8, 6, 90, 25);
            saveB.Click += new EventHandler(this.saveB_Click);
            betB.Text = "投票";
            betB.SetBounds(106, 6, 90, 25);
            betB.Click += new EventHandler(this.betB_Click);
            this.automaticBetCB.Text = "自動投票";
            this.automaticBetCB.SetBounds(206, 8, 90, 22);
            this.statusL.SetBounds(304, 10, 500, 20);
            buttonPanel.Controls.AddRange(new Control[] { saveB, betB, this.automaticBetCB, this.statusL });
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 36;

            this.Text = string.Format("馬券購入 {0:yyyy/MM/dd} {1} {2}R", raceDate, raceLocation.RaceLocationName, raceNumber);
            this.ClientSize = new System.Drawing.Size(560, 480);
            this.Controls.AddRange(new Control[] { this.ticketTC, buttonPanel });
        }

        /// <summary>
        /// 分析結果から買い目候補を表示し、画面を表示します。
        /// </summary>
        private void Reload(object sender, RaceAnalysisEventArgsClass e)
        {
            this.ra = e.RA;
            ArrayList[] results = { e.BracketQuinellaAnalysisResults, e.QuinellaAnalysisResults, e.ExactaAnalysisResults, e.TrioAnalysisResults };
            for (int i = 0; i < TICKET_TYPES.Length; i++)
            {
                ticketDGVs[i].Rows.Clear();
                foreach (AnalysisResultClass result in results[i])
                {
                    int row = ticketDGVs[i].Rows.Add(result.Number, result.NumberCombination.ToString(), result.Odds.Odds.ToString("0.0"),
                        result.AxisDegree, result.Percentage.ToString("0.0"), DEFAULT_BET_AMOUNT);
                    ticketDGVs[i].Rows[row].Tag = result;
                }
            }
            this.Show();
        }

        /// <summary>
        /// 表の行を馬券にします。金額が0以下の行は除きます。
        /// </summary>
        private List<Ticket> GetTickets(int ticketTypeIndex)
        {
            List<Ticket> tickets = new List<Ticket>();
            foreach (DataGridViewRow row in ticketDGVs[ticketTypeIndex].Rows)
            {
                AnalysisResultClass result = (AnalysisResultClass)row.Tag;
                int betAmount = Convert.ToInt32(row.Cells[5].Value);
                if (betAmount <= 0)
                {
                    continue;
                }
                Ticket ticket = new Ticket();
                ticket.TicketType = TICKET_TYPES[ticketTypeIndex];
                ticket.NumberCombination = ConvertNumberCombination(result.NumberCombination, TICKET_TYPES[ticketTypeIndex]);
                ticket.Odds = result.Odds.Odds;
                ticket.BetAmount = betAmount;
                tickets.Add(ticket);
            }
            return tickets;
        }

        /// <summary>
        /// 分析の番号の組を投票用の番号の組にします。馬単は着順のままです。
        /// </summary>
        private static JVLinkOperation.NumberCombination.INumberCombination ConvertNumberCombination(
            Caldavio.Code.NumberCombination.INumberCombination numberCombination, TicketTypeContainer.EnumerationTicketType ticketType)
        {
            NumberCombination3Class trio = numberCombination as NumberCombination3Class;
            if (trio != null)
            {
                return new NumberCombination3(trio.FirstNumber, trio.SecondNumber, trio.ThirdNumber, true);
            }
            NumberCombination2Class pair = (NumberCombination2Class)numberCombination;
            return new NumberCombination2(pair.FirstNumber, pair.LastNumber,
                ticketType == TicketTypeContainer.EnumerationTicketType.BracketQuinella
                    ? NumberCombination2.EnumerationTicketClassification.BracketQuinella : NumberCombination2.EnumerationTicketClassification.Quinella,
                ticketType != TicketTypeContainer.EnumerationTicketType.Exacta);
        }

        private void saveB_Click(object sender, EventArgs e)
        {
            AnalysisResult analysisResult = new AnalysisResult();
            analysisResult.OutputInformation = new OutputInformation();
            analysisResult.OutputInformation.CourseType = new CourseContainer(ra.CourseClassification.Trim()).CourseType;
            RaceInformation raceInformation = new RaceInformation();
            raceInformation.RaceDate = raceDate;
            raceInformation.RaceLocation = raceLocation.RaceLocationEnumeration;
            raceInformation.RaceTime = raceTime;
            raceInformation.RaceDay = raceDay;
            raceInformation.RaceNumber = raceNumber;
            raceInformation.PostTime = ra.PostTime;
            raceInformation.Title = ra.RaceMainTitle.Trim();
            raceInformation.Condition = ra.RaceConditionCodeForShowFull;
            raceInformation.Distance = ra.Distance;
            raceInformation.Course = ra.TrackCode.TrackName;
            raceInformation.HorseCount = ra.RegisteredHorseCount;
            analysisResult.RaceInformation = raceInformation;
            TicketContainer[] containers = new TicketContainer[TICKET_TYPES.Length];
            for (int i = 0; i < TICKET_TYPES.Length; i++)
            {
                containers[i] = new TicketContainer();
                containers[i].Tickets = GetTickets(i);
            }
            analysisResult.TicketInformation = new TicketInformation();
            analysisResult.TicketInformation.BracketQuinellaTicketContainer = containers[0];
            analysisResult.TicketInformation.QuinellaTicketContainer = containers[1];
            analysisResult.TicketInformation.ExactaTicketContainer = containers[2];
            analysisResult.TicketInformation.TrioTicketContainer = containers[3];

            SerializeOperation.Serialize(analysisResult);
            statusL.Text = "保存しました： " + SerializeOperation.ConstructFileName(raceDate, raceLocation.RaceLocationEnumeration,
                raceTime, raceDay, raceNumber, analysisResult.OutputInformation.CourseType);
        }

        private void betB_Click(object sender, EventArgs e)
        {
            int index = ticketTC.SelectedIndex;
            using (Caldavio.Bet.Bet bet = new Caldavio.Bet.Bet(raceDate, raceLocation, raceNumber, new TicketTypeContainer(TICKET_TYPES[index]), mainForm.Settings))
            {
                foreach (Ticket ticket in GetTickets(index))
                {
                    bet.AddTicket(new BetTicketClass(ticket.NumberCombination, ticket.BetAmount));
                }
                try
                {
                    bet.BetTickets(automaticBetCB.Checked);
                }
                catch (Caldavio.Bet.Bet.Exceptions.BetTicketsNullException exc)
                {
                    MessageBox.Show(this, exc.Message, "投票できません", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>レース日</summary>
        public DateTime RaceDate { get { return raceDate; } }

        /// <summary>競馬場</summary>
        public RaceLocationContainer RaceLocation { get { return raceLocation; } }

        /// <summary>レース番</summary>
        public int RaceNumber { get { return raceNumber; } }
    }
}
