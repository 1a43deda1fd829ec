/*
 * Shows the analysis screen's candidate tickets in four grids, one per ticket type, each with an
 * editable bet amount, and saves or places them. The owner form's reload event drives Reload,
 * which stores the race record, refills every grid from the event's result lists, tags each row
 * with its result and shows the form. Saving turns the race record and every grid into an
 * AnalysisResult and serializes it, while betting sends only the selected tab's rows.
 * TICKET_TYPES, ticketDGVs, the tab pages and the result and container arrays share one index
 * order, so index i means the same ticket type in each.
 */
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
        /// <summary>
        /// raceTime and raceDay are not displayed; they only go into the saved race information and
        /// the saved file name.
        /// </summary>
        private int raceTime;
        private int raceDay;
        private int raceNumber;
        private MainForm mainForm;
        /// <summary>
        /// Set only by Reload and read by saveB_Click, so saving depends on at least one reload
        /// having happened.
        /// </summary>
        private RAClass ra;

        internal System.Windows.Forms.TabControl ticketTC;
        private System.Windows.Forms.TabPage bracketQuinellaTP;
        private System.Windows.Forms.DataGridView bracketQuinellaDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn bracketQuinellaNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn bracketQuinellaCombinationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn bracketQuinellaOddsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn bracketQuinellaAxisDegreeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn bracketQuinellaPercentageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn bracketQuinellaBetAmountColumn;
        private System.Windows.Forms.TabPage quinellaTP;
        private System.Windows.Forms.DataGridView quinellaDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn quinellaNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn quinellaCombinationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn quinellaOddsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn quinellaAxisDegreeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn quinellaPercentageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn quinellaBetAmountColumn;
        private System.Windows.Forms.TabPage exactaTP;
        private System.Windows.Forms.DataGridView exactaDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn exactaNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn exactaCombinationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn exactaOddsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn exactaAxisDegreeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn exactaPercentageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn exactaBetAmountColumn;
        private System.Windows.Forms.TabPage trioTP;
        private System.Windows.Forms.DataGridView trioDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn trioNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn trioCombinationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn trioOddsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn trioAxisDegreeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn trioPercentageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn trioBetAmountColumn;
        private System.Windows.Forms.Panel buttonPanel;
        internal System.Windows.Forms.Button saveB;
        private System.Windows.Forms.Button betB;
        internal System.Windows.Forms.CheckBox automaticBetCB;
        internal System.Windows.Forms.Label statusL;

        /// <summary>タブの順の表</summary>
        internal DataGridView[] ticketDGVs;

        public RaceBetForm(DateTime raceDate, RaceLocationContainer raceLocation, int raceTime, int raceDay, int raceNumber, OB30Class ob30, RaceAnalysisForm owner, MainForm mainForm)
        {
            this.raceDate = raceDate;
            this.raceLocation = raceLocation;
            this.raceTime = raceTime;
            this.raceDay = raceDay;
            this.raceNumber = raceNumber;
            this.mainForm = mainForm;
            InitializeComponent();
            // Built after InitializeComponent because the grid fields are null until then; its
            // order must match TICKET_TYPES.
            this.ticketDGVs = new DataGridView[] { this.bracketQuinellaDGV, this.quinellaDGV, this.exactaDGV, this.trioDGV };
            this.Text = string.Format("馬券購入 {0:yyyy/MM/dd} {1} {2}R", raceDate, raceLocation.RaceLocationName, raceNumber);
            // Every raise of the owner's event refills the grids and shows this form again.
            owner.ReloadRaceBetEvent += new RaceAnalysisForm.ReloadRaceBetEventHandler(Reload);
        }

        /// <summary>
        /// Every grid gets the same six columns in the same order, so cell index 5 is always the
        /// amount, and that column is the only one left editable; adding and deleting rows by the
        /// user is off, so rows come only from Reload and each carries a Tag.
        /// </summary>
        private void InitializeComponent()
        {
            this.ticketTC = new System.Windows.Forms.TabControl();
            this.bracketQuinellaTP = new System.Windows.Forms.TabPage();
            this.bracketQuinellaDGV = new System.Windows.Forms.DataGridView();
            this.bracketQuinellaNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bracketQuinellaCombinationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bracketQuinellaOddsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bracketQuinellaAxisDegreeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bracketQuinellaPercentageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bracketQuinellaBetAmountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quinellaTP = new System.Windows.Forms.TabPage();
            this.quinellaDGV = new System.Windows.Forms.DataGridView();
            this.quinellaNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quinellaCombinationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quinellaOddsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quinellaAxisDegreeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quinellaPercentageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quinellaBetAmountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exactaTP = new System.Windows.Forms.TabPage();
            this.exactaDGV = new System.Windows.Forms.DataGridView();
            this.exactaNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exactaCombinationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exactaOddsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exactaAxisDegreeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exactaPercentageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exactaBetAmountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.trioTP = new System.Windows.Forms.TabPage();
            this.trioDGV = new System.Windows.Forms.DataGridView();
            this.trioNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.trioCombinationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.trioOddsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.trioAxisDegreeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.trioPercentageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.trioBetAmountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.saveB = new System.Windows.Forms.Button();
            this.betB = new System.Windows.Forms.Button();
            this.automaticBetCB = new System.Windows.Forms.CheckBox();
            this.statusL = new System.Windows.Forms.Label();
            this.ticketTC.SuspendLayout();
            this.bracketQuinellaTP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bracketQuinellaDGV)).BeginInit();
            this.quinellaTP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quinellaDGV)).BeginInit();
            this.exactaTP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exactaDGV)).BeginInit();
            this.trioTP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trioDGV)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ticketTC
            // 
            this.ticketTC.Controls.Add(this.bracketQuinellaTP);
            this.ticketTC.Controls.Add(this.quinellaTP);
            this.ticketTC.Controls.Add(this.exactaTP);
            this.ticketTC.Controls.Add(this.trioTP);
            this.ticketTC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ticketTC.Location = new System.Drawing.Point(0, 0);
            this.ticketTC.Name = "ticketTC";
            this.ticketTC.SelectedIndex = 0;
            this.ticketTC.Size = new System.Drawing.Size(560, 444);
            this.ticketTC.TabIndex = 0;
            // 
            // bracketQuinellaTP
            // 
            this.bracketQuinellaTP.Controls.Add(this.bracketQuinellaDGV);
            this.bracketQuinellaTP.Location = new System.Drawing.Point(4, 22);
            this.bracketQuinellaTP.Name = "bracketQuinellaTP";
            this.bracketQuinellaTP.Size = new System.Drawing.Size(552, 418);
            this.bracketQuinellaTP.TabIndex = 0;
            this.bracketQuinellaTP.Text = "枠連";
            // 
            // bracketQuinellaDGV
            // 
            this.bracketQuinellaDGV.AllowUserToAddRows = false;
            this.bracketQuinellaDGV.AllowUserToDeleteRows = false;
            this.bracketQuinellaDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.bracketQuinellaNumberColumn,
            this.bracketQuinellaCombinationColumn,
            this.bracketQuinellaOddsColumn,
            this.bracketQuinellaAxisDegreeColumn,
            this.bracketQuinellaPercentageColumn,
            this.bracketQuinellaBetAmountColumn});
            this.bracketQuinellaDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bracketQuinellaDGV.Location = new System.Drawing.Point(0, 0);
            this.bracketQuinellaDGV.Name = "bracketQuinellaDGV";
            this.bracketQuinellaDGV.RowHeadersVisible = false;
            this.bracketQuinellaDGV.Size = new System.Drawing.Size(552, 418);
            this.bracketQuinellaDGV.TabIndex = 0;
            // 
            // bracketQuinellaNumberColumn
            // 
            this.bracketQuinellaNumberColumn.HeaderText = "No.";
            this.bracketQuinellaNumberColumn.Name = "number";
            this.bracketQuinellaNumberColumn.ReadOnly = true;
            // 
            // bracketQuinellaCombinationColumn
            // 
            this.bracketQuinellaCombinationColumn.HeaderText = "組番";
            this.bracketQuinellaCombinationColumn.Name = "combination";
            this.bracketQuinellaCombinationColumn.ReadOnly = true;
            // 
            // bracketQuinellaOddsColumn
            // 
            this.bracketQuinellaOddsColumn.HeaderText = "オッズ";
            this.bracketQuinellaOddsColumn.Name = "odds";
            this.bracketQuinellaOddsColumn.ReadOnly = true;
            // 
            // bracketQuinellaAxisDegreeColumn
            // 
            this.bracketQuinellaAxisDegreeColumn.HeaderText = "軸度";
            this.bracketQuinellaAxisDegreeColumn.Name = "axisDegree";
            this.bracketQuinellaAxisDegreeColumn.ReadOnly = true;
            // 
            // bracketQuinellaPercentageColumn
            // 
            this.bracketQuinellaPercentageColumn.HeaderText = "比率";
            this.bracketQuinellaPercentageColumn.Name = "percentage";
            this.bracketQuinellaPercentageColumn.ReadOnly = true;
            // 
            // bracketQuinellaBetAmountColumn
            // 
            this.bracketQuinellaBetAmountColumn.HeaderText = "金額";
            this.bracketQuinellaBetAmountColumn.Name = "betAmount";
            // 
            // quinellaTP
            // 
            this.quinellaTP.Controls.Add(this.quinellaDGV);
            this.quinellaTP.Location = new System.Drawing.Point(4, 22);
            this.quinellaTP.Name = "quinellaTP";
            this.quinellaTP.Size = new System.Drawing.Size(552, 418);
            this.quinellaTP.TabIndex = 1;
            this.quinellaTP.Text = "馬連";
            // 
            // quinellaDGV
            // 
            this.quinellaDGV.AllowUserToAddRows = false;
            this.quinellaDGV.AllowUserToDeleteRows = false;
            this.quinellaDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.quinellaNumberColumn,
            this.quinellaCombinationColumn,
            this.quinellaOddsColumn,
            this.quinellaAxisDegreeColumn,
            this.quinellaPercentageColumn,
            this.quinellaBetAmountColumn});
            this.quinellaDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quinellaDGV.Location = new System.Drawing.Point(0, 0);
            this.quinellaDGV.Name = "quinellaDGV";
            this.quinellaDGV.RowHeadersVisible = false;
            this.quinellaDGV.Size = new System.Drawing.Size(552, 418);
            this.quinellaDGV.TabIndex = 0;
            // 
            // quinellaNumberColumn
            // 
            this.quinellaNumberColumn.HeaderText = "No.";
            this.quinellaNumberColumn.Name = "number";
            this.quinellaNumberColumn.ReadOnly = true;
            // 
            // quinellaCombinationColumn
            // 
            this.quinellaCombinationColumn.HeaderText = "組番";
            this.quinellaCombinationColumn.Name = "combination";
            this.quinellaCombinationColumn.ReadOnly = true;
            // 
            // quinellaOddsColumn
            // 
            this.quinellaOddsColumn.HeaderText = "オッズ";
            this.quinellaOddsColumn.Name = "odds";
            this.quinellaOddsColumn.ReadOnly = true;
            // 
            // quinellaAxisDegreeColumn
            // 
            this.quinellaAxisDegreeColumn.HeaderText = "軸度";
            this.quinellaAxisDegreeColumn.Name = "axisDegree";
            this.quinellaAxisDegreeColumn.ReadOnly = true;
            // 
            // quinellaPercentageColumn
            // 
            this.quinellaPercentageColumn.HeaderText = "比率";
            this.quinellaPercentageColumn.Name = "percentage";
            this.quinellaPercentageColumn.ReadOnly = true;
            // 
            // quinellaBetAmountColumn
            // 
            this.quinellaBetAmountColumn.HeaderText = "金額";
            this.quinellaBetAmountColumn.Name = "betAmount";
            // 
            // exactaTP
            // 
            this.exactaTP.Controls.Add(this.exactaDGV);
            this.exactaTP.Location = new System.Drawing.Point(4, 22);
            this.exactaTP.Name = "exactaTP";
            this.exactaTP.Size = new System.Drawing.Size(552, 418);
            this.exactaTP.TabIndex = 2;
            this.exactaTP.Text = "馬単";
            // 
            // exactaDGV
            // 
            this.exactaDGV.AllowUserToAddRows = false;
            this.exactaDGV.AllowUserToDeleteRows = false;
            this.exactaDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.exactaNumberColumn,
            this.exactaCombinationColumn,
            this.exactaOddsColumn,
            this.exactaAxisDegreeColumn,
            this.exactaPercentageColumn,
            this.exactaBetAmountColumn});
            this.exactaDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exactaDGV.Location = new System.Drawing.Point(0, 0);
            this.exactaDGV.Name = "exactaDGV";
            this.exactaDGV.RowHeadersVisible = false;
            this.exactaDGV.Size = new System.Drawing.Size(552, 418);
            this.exactaDGV.TabIndex = 0;
            // 
            // exactaNumberColumn
            // 
            this.exactaNumberColumn.HeaderText = "No.";
            this.exactaNumberColumn.Name = "number";
            this.exactaNumberColumn.ReadOnly = true;
            // 
            // exactaCombinationColumn
            // 
            this.exactaCombinationColumn.HeaderText = "組番";
            this.exactaCombinationColumn.Name = "combination";
            this.exactaCombinationColumn.ReadOnly = true;
            // 
            // exactaOddsColumn
            // 
            this.exactaOddsColumn.HeaderText = "オッズ";
            this.exactaOddsColumn.Name = "odds";
            this.exactaOddsColumn.ReadOnly = true;
            // 
            // exactaAxisDegreeColumn
            // 
            this.exactaAxisDegreeColumn.HeaderText = "軸度";
            this.exactaAxisDegreeColumn.Name = "axisDegree";
            this.exactaAxisDegreeColumn.ReadOnly = true;
            // 
            // exactaPercentageColumn
            // 
            this.exactaPercentageColumn.HeaderText = "比率";
            this.exactaPercentageColumn.Name = "percentage";
            this.exactaPercentageColumn.ReadOnly = true;
            // 
            // exactaBetAmountColumn
            // 
            this.exactaBetAmountColumn.HeaderText = "金額";
            this.exactaBetAmountColumn.Name = "betAmount";
            // 
            // trioTP
            // 
            this.trioTP.Controls.Add(this.trioDGV);
            this.trioTP.Location = new System.Drawing.Point(4, 22);
            this.trioTP.Name = "trioTP";
            this.trioTP.Size = new System.Drawing.Size(552, 418);
            this.trioTP.TabIndex = 3;
            this.trioTP.Text = "３連複";
            // 
            // trioDGV
            // 
            this.trioDGV.AllowUserToAddRows = false;
            this.trioDGV.AllowUserToDeleteRows = false;
            this.trioDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.trioNumberColumn,
            this.trioCombinationColumn,
            this.trioOddsColumn,
            this.trioAxisDegreeColumn,
            this.trioPercentageColumn,
            this.trioBetAmountColumn});
            this.trioDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trioDGV.Location = new System.Drawing.Point(0, 0);
            this.trioDGV.Name = "trioDGV";
            this.trioDGV.RowHeadersVisible = false;
            this.trioDGV.Size = new System.Drawing.Size(552, 418);
            this.trioDGV.TabIndex = 0;
            // 
            // trioNumberColumn
            // 
            this.trioNumberColumn.HeaderText = "No.";
            this.trioNumberColumn.Name = "number";
            this.trioNumberColumn.ReadOnly = true;
            // 
            // trioCombinationColumn
            // 
            this.trioCombinationColumn.HeaderText = "組番";
            this.trioCombinationColumn.Name = "combination";
            this.trioCombinationColumn.ReadOnly = true;
            // 
            // trioOddsColumn
            // 
            this.trioOddsColumn.HeaderText = "オッズ";
            this.trioOddsColumn.Name = "odds";
            this.trioOddsColumn.ReadOnly = true;
            // 
            // trioAxisDegreeColumn
            // 
            this.trioAxisDegreeColumn.HeaderText = "軸度";
            this.trioAxisDegreeColumn.Name = "axisDegree";
            this.trioAxisDegreeColumn.ReadOnly = true;
            // 
            // trioPercentageColumn
            // 
            this.trioPercentageColumn.HeaderText = "比率";
            this.trioPercentageColumn.Name = "percentage";
            this.trioPercentageColumn.ReadOnly = true;
            // 
            // trioBetAmountColumn
            // 
            this.trioBetAmountColumn.HeaderText = "金額";
            this.trioBetAmountColumn.Name = "betAmount";
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.saveB);
            this.buttonPanel.Controls.Add(this.betB);
            this.buttonPanel.Controls.Add(this.automaticBetCB);
            this.buttonPanel.Controls.Add(this.statusL);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 444);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(560, 36);
            this.buttonPanel.TabIndex = 1;
            // 
            // saveB
            // 
            this.saveB.Location = new System.Drawing.Point(8, 6);
            this.saveB.Name = "saveB";
            this.saveB.Size = new System.Drawing.Size(90, 25);
            this.saveB.TabIndex = 0;
            this.saveB.Text = "保存";
            this.saveB.UseVisualStyleBackColor = true;
            this.saveB.Click += new System.EventHandler(this.saveB_Click);
            // 
            // betB
            // 
            this.betB.Location = new System.Drawing.Point(106, 6);
            this.betB.Name = "betB";
            this.betB.Size = new System.Drawing.Size(90, 25);
            this.betB.TabIndex = 1;
            this.betB.Text = "投票";
            this.betB.UseVisualStyleBackColor = true;
            this.betB.Click += new System.EventHandler(this.betB_Click);
            // 
            // automaticBetCB
            // 
            this.automaticBetCB.Location = new System.Drawing.Point(206, 8);
            this.automaticBetCB.Name = "automaticBetCB";
            this.automaticBetCB.Size = new System.Drawing.Size(90, 22);
            this.automaticBetCB.TabIndex = 2;
            this.automaticBetCB.Text = "自動投票";
            this.automaticBetCB.UseVisualStyleBackColor = true;
            // 
            // statusL
            // 
            this.statusL.Location = new System.Drawing.Point(304, 10);
            this.statusL.Name = "statusL";
            this.statusL.Size = new System.Drawing.Size(500, 20);
            this.statusL.TabIndex = 3;
            // 
            // RaceBetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 480);
            this.Controls.Add(this.ticketTC);
            this.Controls.Add(this.buttonPanel);
            this.Name = "RaceBetForm";
            this.Text = "馬券購入";
            this.ticketTC.ResumeLayout(false);
            this.bracketQuinellaTP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bracketQuinellaDGV)).EndInit();
            this.quinellaTP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.quinellaDGV)).EndInit();
            this.exactaTP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exactaDGV)).EndInit();
            this.trioTP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trioDGV)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 分析結果から買い目候補を表示し、画面を表示します。
        /// </summary>
        private void Reload(object sender, RaceAnalysisEventArgsClass e)
        {
            // Stored for saveB_Click, which takes course, post time, title, distance and horse
            // count from it.
            this.ra = e.RA;
            // Listed in TICKET_TYPES order so results[i] fills ticketDGVs[i].
            ArrayList[] results = { e.BracketQuinellaAnalysisResults, e.QuinellaAnalysisResults, e.ExactaAnalysisResults, e.TrioAnalysisResults };
            for (int i = 0; i < TICKET_TYPES.Length; i++)
            {
                // Clearing first makes a repeated reload replace the rows instead of appending to
                // them.
                ticketDGVs[i].Rows.Clear();
                foreach (AnalysisResultClass result in results[i])
                {
                    // Values follow the column order; odds and percentage are rounded to one
                    // decimal, so 3.456 shows as 3.5, and every row starts at DEFAULT_BET_AMOUNT.
                    int row = ticketDGVs[i].Rows.Add(result.Number, result.NumberCombination.ToString(), result.Odds.Odds.ToString("0.0"),
                        result.AxisDegree, result.Percentage.ToString("0.0"), DEFAULT_BET_AMOUNT);
                    // The tag keeps the whole result, because GetTickets rebuilds tickets from it
                    // rather than from the displayed text.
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
                // Cell 5 is the amount the user may have edited; Convert.ToInt32 turns a null
                // value into 0 and throws FormatException on text that is not an integer.
                int betAmount = Convert.ToInt32(row.Cells[5].Value);
                // An amount such as 0 or -100 drops the row, so setting a row to 0 leaves it out
                // of both saving and betting.
                if (betAmount <= 0)
                {
                    continue;
                }
                Ticket ticket = new Ticket();
                ticket.TicketType = TICKET_TYPES[ticketTypeIndex];
                // Converted per ticket type because a two-number combination needs the type to be
                // built for voting.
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
            // A three-number combination is built with the flag set to true regardless of ticket
            // type.
            NumberCombination3Class trio = numberCombination as NumberCombination3Class;
            if (trio != null)
            {
                return new NumberCombination3(trio.FirstNumber, trio.SecondNumber, trio.ThirdNumber, true);
            }
            // Anything that is not a three-number combination must be a two-number one; any other
            // type makes this cast throw InvalidCastException.
            NumberCombination2Class pair = (NumberCombination2Class)numberCombination;
            // Only BracketQuinella gets the bracket classification, so Exacta also uses Quinella
            // here; the last argument is false only for Exacta, the one type whose finishing order
            // is kept.
            return new NumberCombination2(pair.FirstNumber, pair.LastNumber,
                ticketType == TicketTypeContainer.EnumerationTicketType.BracketQuinella
                    ? NumberCombination2.EnumerationTicketClassification.BracketQuinella : NumberCombination2.EnumerationTicketClassification.Quinella,
                ticketType != TicketTypeContainer.EnumerationTicketType.Exacta);
        }

        private void saveB_Click(object sender, EventArgs e)
        {
            AnalysisResult analysisResult = new AnalysisResult();
            analysisResult.OutputInformation = new OutputInformation();
            // The course type comes from the race record's trimmed course classification and also
            // feeds the file name shown after saving.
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
            // One container per TICKET_TYPES entry; indexes 0 to 3 are then assigned to the
            // bracket quinella, quinella, exacta and trio slots, so reordering TICKET_TYPES would
            // file tickets under the wrong type.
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
            // The shown name is rebuilt from the same race arguments and course type rather than
            // returned by Serialize.
            statusL.Text = "保存しました： " + SerializeOperation.ConstructFileName(raceDate, raceLocation.RaceLocationEnumeration,
                raceTime, raceDay, raceNumber, analysisResult.OutputInformation.CourseType);
        }

        private void betB_Click(object sender, EventArgs e)
        {
            // Only the selected tab is voted, and its index picks the ticket type from
            // TICKET_TYPES.
            int index = ticketTC.SelectedIndex;
            // The using block disposes the Bet object after voting, whether BetTickets returns or
            // throws.
            using (Caldavio.Bet.Bet bet = new Caldavio.Bet.Bet(raceDate, raceLocation, raceNumber, new TicketTypeContainer(TICKET_TYPES[index]), mainForm.Settings))
            {
                foreach (Ticket ticket in GetTickets(index))
                {
                    bet.AddTicket(new BetTicketClass(ticket.NumberCombination, ticket.BetAmount));
                }
                try
                {
                    // The check box is read at click time, so toggling it affects the next vote
                    // only.
                    bet.BetTickets(automaticBetCB.Checked);
                }
                catch (Caldavio.Bet.Bet.Exceptions.BetTicketsNullException exc)
                {
                    // Only the no-tickets exception is reported here; any other exception
                    // propagates out of the handler.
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
