/*
 * Serves as the MDI main window. The user picks a race date, venue and race number, then either
 * downloads data for that date or opens a race details child window. Download runs each selected
 * data group through a helper that performs one download-and-save action. The helper writes
 * success or failure to the status label and shows the exception message, so one failed group does
 * not stop the next. RaceDate, RaceLocation and RaceNumber read the controls each time they are
 * called. The setters of Pattern and DoesScratchExist also refresh their header labels.
 */
using System;
using System.Windows.Forms;
using JVLinkOperation;
using Caldavio.Data;
using Caldavio.OB12;
using Caldavio.OB30;
using Caldavio.RA;
using Caldavio.RACE;
using Caldavio.RCOV;
using Caldavio.Search;

namespace Caldavio
{
    /// <summary>
    /// メインフォームです。レース日・競馬場・レース番を選び、データを取得して各画面を開きます。
    /// </summary>
    public class MainForm : Form
    {
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Panel racePanel;
        internal System.Windows.Forms.DateTimePicker raceDateDTP;
        private System.Windows.Forms.ComboBox raceLocationCB;
        private System.Windows.Forms.NumericUpDown raceNumberNUD;
        private System.Windows.Forms.Label raceL;
        internal System.Windows.Forms.CheckBox derandomizeCB;
        private System.Windows.Forms.Label patternL;
        private System.Windows.Forms.Label scratchL;
        private System.Windows.Forms.Panel statusPanel;
        internal System.Windows.Forms.Label statusL;
        private ClockControl.ClockControl clockControl1;

        /// <summary>
        /// Created when the field is initialized, but filled only by settings.Load() at the end of
        /// the constructor.
        /// </summary>
        private Caldavio.Setting.Settings settings = new Caldavio.Setting.Settings();
        private RaceDetailsForm raceDetailsForm;
        private RaceBetForm raceBetForm;
        private string pattern = "";
        private bool doesScratchExist;

        public MainForm()
        {
            InitializeComponent();
            // This is the inverse of RaceLocation: the enum value minus one is the combo index, so
            // the form opens with 東京 selected.
            this.raceLocationCB.SelectedIndex = (int)RaceLocationContainer.EnumerationRaceLocation.Tokyo - 1;

            // 開始日は今日以前で最新の土曜日か日曜日
            DateTime saturday = DayOfWeekSearchClass.SearchDateTimeFromDayOfWeek(DateTime.Now, DayOfWeek.Saturday);
            DateTime sunday = DayOfWeekSearchClass.SearchDateTimeFromDayOfWeek(DateTime.Now, DayOfWeek.Sunday);
            // The later of the two dates is the most recent weekend day. For example, on a Monday
            // the Sunday found is one day back and the Saturday two days back, so Sunday is
            // chosen.
            raceDateDTP.Value = saturday > sunday ? saturday : sunday;

            settings.Load();
        }

        /// <summary>
        /// The venue items follow RaceLocationContainer's order from 札幌 (1) to 小倉 (10): RaceLocation
        /// reads the selected index plus one.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.racePanel = new System.Windows.Forms.Panel();
            this.raceDateDTP = new System.Windows.Forms.DateTimePicker();
            this.raceLocationCB = new System.Windows.Forms.ComboBox();
            this.raceNumberNUD = new System.Windows.Forms.NumericUpDown();
            this.raceL = new System.Windows.Forms.Label();
            this.derandomizeCB = new System.Windows.Forms.CheckBox();
            this.patternL = new System.Windows.Forms.Label();
            this.scratchL = new System.Windows.Forms.Label();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.statusL = new System.Windows.Forms.Label();
            this.clockControl1 = new ClockControl.ClockControl();
            this.menuStrip1.SuspendLayout();
            this.racePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.raceNumberNUD)).BeginInit();
            this.statusPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.downloadToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.fileToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // downloadToolStripMenuItem
            // 
            this.downloadToolStripMenuItem.Name = "downloadToolStripMenuItem";
            this.downloadToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.downloadToolStripMenuItem.Text = "データ取得(&D)...";
            this.downloadToolStripMenuItem.Click += new System.EventHandler(this.downloadMenu_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.openToolStripMenuItem.Text = "レースを開く(&O)";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openMenu_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.exitToolStripMenuItem.Text = "終了(&X)";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitMenu_Click);
            // 
            // racePanel
            // 
            this.racePanel.Controls.Add(this.raceDateDTP);
            this.racePanel.Controls.Add(this.raceLocationCB);
            this.racePanel.Controls.Add(this.raceNumberNUD);
            this.racePanel.Controls.Add(this.raceL);
            this.racePanel.Controls.Add(this.derandomizeCB);
            this.racePanel.Controls.Add(this.patternL);
            this.racePanel.Controls.Add(this.scratchL);
            this.racePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.racePanel.Location = new System.Drawing.Point(0, 24);
            this.racePanel.Name = "racePanel";
            this.racePanel.Size = new System.Drawing.Size(1000, 34);
            this.racePanel.TabIndex = 0;
            // 
            // raceDateDTP
            // 
            this.raceDateDTP.CustomFormat = "yyyy/MM/dd (ddd)";
            this.raceDateDTP.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.raceDateDTP.Location = new System.Drawing.Point(8, 6);
            this.raceDateDTP.Name = "raceDateDTP";
            this.raceDateDTP.Size = new System.Drawing.Size(150, 20);
            this.raceDateDTP.TabIndex = 0;
            // 
            // raceLocationCB
            // 
            this.raceLocationCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.raceLocationCB.FormattingEnabled = true;
            this.raceLocationCB.Items.AddRange(new object[] {
            "札幌",
            "函館",
            "福島",
            "新潟",
            "東京",
            "中山",
            "中京",
            "京都",
            "阪神",
            "小倉"});
            this.raceLocationCB.Location = new System.Drawing.Point(166, 6);
            this.raceLocationCB.Name = "raceLocationCB";
            this.raceLocationCB.Size = new System.Drawing.Size(80, 20);
            this.raceLocationCB.TabIndex = 1;
            // 
            // raceNumberNUD
            // 
            this.raceNumberNUD.Location = new System.Drawing.Point(254, 6);
            this.raceNumberNUD.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.raceNumberNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.raceNumberNUD.Name = "raceNumberNUD";
            this.raceNumberNUD.Size = new System.Drawing.Size(45, 20);
            this.raceNumberNUD.TabIndex = 2;
            this.raceNumberNUD.Value = new decimal(new int[] {
            11,
            0,
            0,
            0});
            // 
            // raceL
            // 
            this.raceL.Location = new System.Drawing.Point(301, 9);
            this.raceL.Name = "raceL";
            this.raceL.Size = new System.Drawing.Size(20, 20);
            this.raceL.TabIndex = 3;
            this.raceL.Text = "R";
            // 
            // derandomizeCB
            // 
            this.derandomizeCB.Location = new System.Drawing.Point(330, 6);
            this.derandomizeCB.Name = "derandomizeCB";
            this.derandomizeCB.Size = new System.Drawing.Size(110, 22);
            this.derandomizeCB.TabIndex = 4;
            this.derandomizeCB.Text = "並び替えない";
            this.derandomizeCB.UseVisualStyleBackColor = true;
            // 
            // patternL
            // 
            this.patternL.Location = new System.Drawing.Point(448, 9);
            this.patternL.Name = "patternL";
            this.patternL.Size = new System.Drawing.Size(140, 20);
            this.patternL.TabIndex = 5;
            // 
            // scratchL
            // 
            this.scratchL.Location = new System.Drawing.Point(596, 9);
            this.scratchL.Name = "scratchL";
            this.scratchL.Size = new System.Drawing.Size(100, 20);
            this.scratchL.TabIndex = 6;
            // 
            // statusPanel
            // 
            this.statusPanel.Controls.Add(this.statusL);
            this.statusPanel.Controls.Add(this.clockControl1);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusPanel.Location = new System.Drawing.Point(0, 670);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new System.Drawing.Size(1000, 30);
            this.statusPanel.TabIndex = 1;
            // 
            // statusL
            // 
            this.statusL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusL.Location = new System.Drawing.Point(0, 0);
            this.statusL.Name = "statusL";
            this.statusL.Size = new System.Drawing.Size(800, 30);
            this.statusL.TabIndex = 0;
            this.statusL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // clockControl1
            // 
            this.clockControl1.DisplayFormat = "yyyy/MM/dd HH:mm:ss";
            this.clockControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.clockControl1.Interval = 500;
            this.clockControl1.Location = new System.Drawing.Point(800, 0);
            this.clockControl1.Name = "clockControl1";
            this.clockControl1.RefreshTimerEnabled = true;
            this.clockControl1.Size = new System.Drawing.Size(200, 30);
            this.clockControl1.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.racePanel);
            this.Controls.Add(this.statusPanel);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "Caldavio";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.racePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.raceNumberNUD)).EndInit();
            this.statusPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void downloadMenu_Click(object sender, EventArgs e)
        {
            using (DataSelectForm dataSelectForm = new DataSelectForm())
            {
                // Download runs only when the selection dialog returns OK; cancelling it does
                // nothing.
                if (dataSelectForm.ShowDialog(this) == DialogResult.OK)
                {
                    Download(dataSelectForm.SelectedDataTypes);
                }
            }
        }

        private void openMenu_Click(object sender, EventArgs e)
        {
            OpenRace();
        }

        /// <summary>
        /// 選んだレースのレース詳細フォームを開きます。
        /// </summary>
        internal void OpenRace()
        {
            // A new child window is created on every call, so opening the same race twice gives
            // two windows, and the field then refers to the newer one.
            raceDetailsForm = new RaceDetailsForm(RaceDate, RaceLocation, RaceNumber, this);
            raceDetailsForm.MdiParent = this;
            raceDetailsForm.Show();
        }

        private void exitMenu_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 選んだ種別のデータをレース日について取得し、保存します。取得できなかったものはメッセージで知らせます。
        /// </summary>
        internal void Download(DataSelectForm.DataTypes dataTypes)
        {
            // Captured once and closed over by the delegates below. RaceLocation and RaceNumber,
            // in contrast, are read from the controls when each delegate runs.
            DateTime raceDate = RaceDate;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Either flag of a pair triggers the combined download; for example, selecting
                // only SE still downloads and saves RA/SE.
                if ((dataTypes & (DataSelectForm.DataTypes.RA | DataSelectForm.DataTypes.SE)) != 0)
                {
                    Download("RA/SE", delegate { RACEClass race = new RACEClass(raceDate); race.Download(); race.Save(); });
                }
                if ((dataTypes & (DataSelectForm.DataTypes.UM | DataSelectForm.DataTypes.KS)) != 0)
                {
                    Download("UM/KS", delegate { RCOVClass rcov = new RCOVClass(raceDate); rcov.Download(); rcov.Save(); });
                }
                if ((dataTypes & DataSelectForm.DataTypes.HR) != 0)
                {
                    // Passes 0 in the two positions where the odds branch below passes the round
                    // and day taken from RA.
                    Download("HR", delegate { OB12Class ob12 = new OB12Class(raceDate, RaceLocation, 0, 0, RaceNumber); ob12.Download(); ob12.Save(); });
                }
                if ((dataTypes & (DataSelectForm.DataTypes.O1 | DataSelectForm.DataTypes.O2 | DataSelectForm.DataTypes.O4 | DataSelectForm.DataTypes.O5)) != 0)
                {
                    // オッズは選んだレースについて取得する。開催回次と開催日次はレース日の保存済みRAから取る
                    Download("O1/O2/O4/O5", delegate
                    {
                        RACEClass race = new RACEClass(raceDate);
                        // The RA/SE branch runs first, so selecting it together with odds saves
                        // the file this Load reads. If anything here throws, the helper reports
                        // the failure for this group only.
                        race.Load();
                        RALocationClass raLocation = race.RADate.GetRARaceLocation(RaceLocation);
                        OB30Class ob30 = new OB30Class(raceDate, RaceLocation, raLocation.RaceTime, raLocation.RaceDay, RaceNumber);
                        ob30.Download();
                        ob30.Save();
                    });
                }
            }
            finally
            {
                // Restores the normal cursor whatever happens in the branches above.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Catches every exception, so each later group in Download still runs. The status label
        /// keeps only the result of the last group attempted.
        /// </summary>
        private void Download(string dataName, MethodInvoker download)
        {
            try
            {
                download();
                statusL.Text = string.Format("{0:yyyy/MM/dd} の {1} を取得しました。", RaceDate, dataName);
            }
            catch (System.Exception exc)
            {
                statusL.Text = string.Format("{0:yyyy/MM/dd} の {1} を取得できませんでした。", RaceDate, dataName);
                MessageBox.Show(this, exc.Message, dataName + " の取得に失敗しました", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>レース日</summary>
        public DateTime RaceDate
        {
            // Dropping the time of day means downloads and status messages use midnight of the
            // chosen day.
            get { return raceDateDTP.Value.Date; }
        }

        /// <summary>競馬場</summary>
        public RaceLocationContainer RaceLocation
        {
            // Index 0 to 9 maps to code 1 to 10; for example, index 4 (東京) gives 5.
            get { return new RaceLocationContainer(raceLocationCB.SelectedIndex + 1); }
        }

        /// <summary>レース番</summary>
        public int RaceNumber
        {
            // The control's Minimum and Maximum keep this value between 1 and 12.
            get { return (int)raceNumberNUD.Value; }
        }

        /// <summary>最後に開いたレース詳細フォーム</summary>
        public RaceDetailsForm RaceDetailsForm
        {
            get { return raceDetailsForm; }
        }

        /// <summary>馬券購入フォーム</summary>
        public RaceBetForm RaceBetForm
        {
            get { return raceBetForm; }
            set { raceBetForm = value; }
        }

        /// <summary>設定</summary>
        public Caldavio.Setting.Settings Settings
        {
            get { return settings; }
        }

        /// <summary>分析のパターン</summary>
        public string Pattern
        {
            get { return pattern; }
            set
            {
                pattern = value;
                // The header label is updated on every assignment, so this setter has to run on
                // the UI thread like any other control change.
                patternL.Text = "パターン： " + value;
            }
        }

        /// <summary>取消馬がいるかどうか</summary>
        public bool DoesScratchExist
        {
            get { return doesScratchExist; }
            set
            {
                doesScratchExist = value;
                // True shows the scratch notice; false clears the label text.
                scratchL.Text = value ? "取消馬あり" : "";
            }
        }
    }
}
