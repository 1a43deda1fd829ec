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
        private MenuStrip menuStrip1;
        internal DateTimePicker raceDateDTP;
        private ComboBox raceLocationCB;
        private NumericUpDown raceNumberNUD;
        internal CheckBox derandomizeCB;
        private Label patternL;
        private Label scratchL;
        internal Label statusL;
        private ClockControl.ClockControl clockControl1;

        private Caldavio.Setting.Settings settings = new Caldavio.Setting.Settings();
        private RaceDetailsForm raceDetailsForm;
        private RaceBetForm raceBetForm;
        private string pattern = "";
        private bool doesScratchExist;

        public MainForm()
        {
            InitializeComponent();

            // 開始日は今日以前で最新の土曜日か日曜日
            DateTime saturday = DayOfWeekSearchClass.SearchDateTimeFromDayOfWeek(DateTime.Now, DayOfWeek.Saturday);
            DateTime sunday = DayOfWeekSearchClass.SearchDateTimeFromDayOfWeek(DateTime.Now, DayOfWeek.Sunday);
            raceDateDTP.Value = saturday > sunday ? saturday : sunday;

            settings.Load();
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.raceDateDTP = new DateTimePicker();
            this.raceLocationCB = new ComboBox();
            this.raceNumberNUD = new NumericUpDown();
            this.derandomizeCB = new CheckBox();
            this.patternL = new Label();
            this.scratchL = new Label();
            this.statusL = new Label();
            this.clockControl1 = new ClockControl.ClockControl();
            Panel racePanel = new Panel();
            Panel statusPanel = new Panel();

            ToolStripMenuItem fileMenu = new ToolStripMenuItem("ファイル(&F)");
            fileMenu.DropDownItems.Add("データ取得(&D)...", null, new EventHandler(this.downloadMenu_Click));
            fileMenu.DropDownItems.Add("レースを開く(&O)", null, new EventHandler(this.openMenu_Click));
            fileMenu.DropDownItems.Add(new ToolStripSeparator());
            fileMenu.DropDownItems.Add("終了(&X)", null, new EventHandler(this.exitMenu_Click));
            this.menuStrip1.Items.Add(fileMenu);

            this.raceDateDTP.Format = DateTimePickerFormat.Custom;
            this.raceDateDTP.CustomFormat = "yyyy/MM/dd (ddd)";
            this.raceDateDTP.SetBounds(8, 6, 150, 20);
            this.raceLocationCB.DropDownStyle = ComboBoxStyle.DropDownList;
            for (int i = (int)RaceLocationContainer.EnumerationRaceLocation.Sapporo; i <= (int)RaceLocationContainer.EnumerationRaceLocation.Kokura; i++)
            {
                this.raceLocationCB.Items.Add(RaceLocationContainer.ConvertToJapanease((RaceLocationContainer.EnumerationRaceLocation)i));
            }
            this.raceLocationCB.SelectedIndex = (int)RaceLocationContainer.EnumerationRaceLocation.Tokyo - 1;
            this.raceLocationCB.SetBounds(166, 6, 80, 20);
            this.raceNumberNUD.Minimum = 1;
            this.raceNumberNUD.Maximum = 12;
            this.raceNumberNUD.Value = 11;
            this.raceNumberNUD.SetBounds(254, 6, 45, 20);
            Label raceL = new Label();
            raceL.Text = "R";
            raceL.SetBounds(301, 9, 20, 20);
            this.derandomizeCB.Text = "並び替えない";
            this.derandomizeCB.SetBounds(330, 6, 110, 22);
            this.patternL.SetBounds(448, 9, 140, 20);
            this.scratchL.SetBounds(596, 9, 100, 20);
            racePanel.Controls.AddRange(new Control[] { this.raceDateDTP, this.raceLocationCB, this.raceNumberNUD, raceL,
                this.derandomizeCB, this.patternL, this.scratchL });
            racePanel.Dock = DockStyle.Top;
            racePanel.Height = 34;

            this.clockControl1.DisplayFormat = "yyyy/MM/dd HH:mm:ss";
            this.clockControl1.Interval = 500;
            this.clockControl1.RefreshTimerEnabled = true;
            this.clockControl1.Dock = DockStyle.Right;
            this.clockControl1.Width = 200;
            this.statusL.Dock = DockStyle.Fill;
            this.statusL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            statusPanel.Controls.AddRange(new Control[] { this.statusL, this.clockControl1 });
            statusPanel.Dock = DockStyle.Bottom;
            statusPanel.Height = 30;

            this.Text = "Caldavio";
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Controls.AddRange(new Control[] { racePanel, statusPanel, this.menuStrip1 });
        }

        private void downloadMenu_Click(object sender, EventArgs e)
        {
            using (DataSelectForm dataSelectForm = new DataSelectForm())
            {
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
            DateTime raceDate = RaceDate;
            this.Cursor = Cursors.WaitCursor;
            try
            {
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
                    Download("HR", delegate { OB12Class ob12 = new OB12Class(raceDate, RaceLocation, 0, 0, RaceNumber); ob12.Download(); ob12.Save(); });
                }
                if ((dataTypes & (DataSelectForm.DataTypes.O1 | DataSelectForm.DataTypes.O2 | DataSelectForm.DataTypes.O4 | DataSelectForm.DataTypes.O5)) != 0)
                {
                    // オッズは選んだレースについて取得する。開催回次と開催日次はレース日の保存済みRAから取る
                    Download("O1/O2/O4/O5", delegate
                    {
                        RACEClass race = new RACEClass(raceDate);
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
                this.Cursor = Cursors.Default;
            }
        }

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
            get { return raceDateDTP.Value.Date; }
        }

        /// <summary>競馬場</summary>
        public RaceLocationContainer RaceLocation
        {
            get { return new RaceLocationContainer(raceLocationCB.SelectedIndex + 1); }
        }

        /// <summary>レース番</summary>
        public int RaceNumber
        {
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
                scratchL.Text = value ? "取消馬あり" : "";
            }
        }
    }
}
