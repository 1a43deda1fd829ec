using System;
using System.Collections;
using System.Windows.Forms;
using JVLinkOperation;
using Caldavio.EventArg;
using Caldavio.KS;
using Caldavio.OB30;
using Caldavio.RA;
using Caldavio.RACE;
using Caldavio.RCOV;
using Caldavio.SE;

namespace Caldavio
{
    /// <summary>
    /// レース詳細フォームです。レースと出走馬を表示し、オッズの取得、分析画面と騎手情報画面を開きます。
    /// </summary>
    public class RaceDetailsForm : Form
    {
        /// <summary>オッズを取得した後のイベントのデリゲートです。</summary>
        public delegate void ReloadEventHandler(object sender, OddsInformationEventArgsClass e);

        /// <summary>オッズを取得した後に発生するイベントです。</summary>
        public event ReloadEventHandler ReloadEvent;

        private MainForm mainForm;
        private DateTime raceDate;
        private RaceLocationContainer raceLocation;
        private int raceNumber;
        private RACEClass race;
        private RCOVClass rcov;
        private OB30Class ob30;
        private bool isOddsLoaded;

        internal Label raceL;
        internal ListView runnersLV;
        internal Button oddsB;
        internal Button analysisB;

        public RaceDetailsForm(DateTime raceDate, RaceLocationContainer raceLocation, int raceNumber, MainForm mainForm)
        {
            this.raceDate = raceDate;
            this.raceLocation = raceLocation;
            this.raceNumber = raceNumber;
            this.mainForm = mainForm;
            InitializeComponent();
            LoadRace();
        }

        private void InitializeComponent()
        {
            this.raceL = new Label();
            this.runnersLV = new ListView();
            this.oddsB = new Button();
            this.analysisB = new Button();
            Panel buttonPanel = new Panel();

            this.raceL.Dock = DockStyle.Top;
            this.raceL.Height = 44;
            this.runnersLV.View = View.Details;
            this.runnersLV.FullRowSelect = true;
            this.runnersLV.MultiSelect = false;
            this.runnersLV.Dock = DockStyle.Fill;
            this.runnersLV.Columns.Add("馬番", 50, HorizontalAlignment.Right);
            this.runnersLV.Columns.Add("馬名", 180, HorizontalAlignment.Left);
            this.runnersLV.Columns.Add("騎手", 100, HorizontalAlignment.Left);
            this.runnersLV.DoubleClick += new EventHandler(this.runnersLV_DoubleClick);
            this.oddsB.Text = "オッズ取得";
            this.oddsB.SetBounds(8, 6, 100, 25);
            this.oddsB.Click += new EventHandler(this.oddsB_Click);
            this.analysisB.Text = "分析";
            this.analysisB.SetBounds(116, 6, 100, 25);
            this.analysisB.Click += new EventHandler(this.analysisB_Click);
            buttonPanel.Controls.AddRange(new Control[] { this.oddsB, this.analysisB });
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 36;

            this.Text = string.Format("レース詳細 {0:yyyy/MM/dd} {1} {2}R", raceDate, raceLocation.RaceLocationName, raceNumber);
            this.ClientSize = new System.Drawing.Size(360, 480);
            this.Controls.AddRange(new Control[] { this.runnersLV, this.raceL, buttonPanel });
        }

        /// <summary>
        /// レース日のRACEとRCOV、保存されていればレースのオッズを読み込み、レースと出走馬を表示します。
        /// </summary>
        private void LoadRace()
        {
            if (RACEClass.CheckDataFilesExist(raceDate) == false || RCOVClass.CheckDataFilesExist(raceDate) == false)
            {
                ShowMissing(string.Format("{0:yyyy/MM/dd} のデータがありません。データ取得をしてください。", raceDate));
                return;
            }
            race = new RACEClass(raceDate);
            race.Load();
            rcov = new RCOVClass(raceDate);
            rcov.Load();

            RALocationClass raLocation;
            ArrayList runners;
            try
            {
                raLocation = race.RADate.GetRARaceLocation(raceLocation);
                runners = race.SEDate.GetSERaceLocation(raceLocation).SEs[raceNumber - 1];
            }
            catch (JVExceptions.Exception.ExceptionClass)
            {
                raLocation = null;
                runners = null;
            }
            RAClass ra = raLocation == null ? null : raLocation.RAs[raceNumber - 1];
            if (ra == null || runners == null)
            {
                ShowMissing(string.Format("{0:yyyy/MM/dd} {1} {2}R のデータがありません。", raceDate, raceLocation.RaceLocationName, raceNumber));
                return;
            }

            ob30 = new OB30Class(raceDate, raceLocation, raLocation.RaceTime, raLocation.RaceDay, raceNumber);
            if (OB30Class.CheckDataFilesExist(raceDate, raceLocation, raceNumber))
            {
                ob30.Load(DateTime.MaxValue);
                isOddsLoaded = true;
            }

            raceL.Text = string.Format("{0}\r\n発走 {1:HH:mm}  {2}  {3}m", ra.RaceMainTitle.Trim(), ra.PostTime, ra.TrackCode.TrackName, ra.Distance);
            foreach (SEClass se in runners)
            {
                ListViewItem item = new ListViewItem(new string[] { se.HorseNumber.ToString(), se.HorseName, se.JockeyName });
                item.Tag = se;
                runnersLV.Items.Add(item);
            }
        }

        private void ShowMissing(string message)
        {
            raceL.Text = message;
            oddsB.Enabled = false;
            analysisB.Enabled = false;
        }

        private void runnersLV_DoubleClick(object sender, EventArgs e)
        {
            if (runnersLV.SelectedItems.Count == 0)
            {
                return;
            }
            SEClass se = (SEClass)runnersLV.SelectedItems[0].Tag;
            KSClass ks;
            try
            {
                ks = rcov.KSs.GetKSData(se.JockeyCode);
            }
            catch (KSCollectionClass.Exceptions.DataNotFoundException exc)
            {
                MessageBox.Show(this, exc.Message, "騎手情報がありません", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            JockeyInformationForm jockeyInformationForm = new JockeyInformationForm(ks);
            jockeyInformationForm.MdiParent = mainForm;
            jockeyInformationForm.Show();
        }

        private void oddsB_Click(object sender, EventArgs e)
        {
            try
            {
                ob30.Download();
                ob30.Save();
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(this, exc.Message, "オッズの取得に失敗しました", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            isOddsLoaded = true;
            if (ReloadEvent != null)
            {
                ReloadEvent(this, new OddsInformationEventArgsClass(race, rcov, ob30, true));
            }
        }

        private void analysisB_Click(object sender, EventArgs e)
        {
            RaceAnalysisForm raceAnalysisForm = new RaceAnalysisForm(race, rcov, ob30, raceDate, raceLocation, raceNumber, this, mainForm, isOddsLoaded);
            raceAnalysisForm.MdiParent = mainForm;
            raceAnalysisForm.Show();
        }
    }
}
