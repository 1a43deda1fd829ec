/*
 * Shows one race of one venue and day. The constructor builds the controls, titles the window and
 * calls LoadRace. LoadRace reads that day's RACE and RCOV data, picks the venue's RA entry and SE
 * runner list by race number, and prepares an OB30 object for the race's odds. When data is
 * missing, ShowMissing puts a message in the label and disables both buttons, and race, rcov or
 * ob30 may stay null. A double-click on a runner opens its jockey's form, the odds button
 * downloads odds and raises ReloadEvent, and the analysis button passes the loaded objects on.
 */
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
        /// <summary>
        /// True once odds come from a saved file in LoadRace or from a successful download; it is
        /// handed to the analysis form.
        /// </summary>
        private bool isOddsLoaded;

        internal System.Windows.Forms.Label raceL;
        internal System.Windows.Forms.ListView runnersLV;
        private System.Windows.Forms.ColumnHeader horseNumberCH;
        private System.Windows.Forms.ColumnHeader horseNameCH;
        private System.Windows.Forms.ColumnHeader jockeyNameCH;
        private System.Windows.Forms.Panel buttonPanel;
        internal System.Windows.Forms.Button oddsB;
        internal System.Windows.Forms.Button analysisB;

        public RaceDetailsForm(DateTime raceDate, RaceLocationContainer raceLocation, int raceNumber, MainForm mainForm)
        {
            this.raceDate = raceDate;
            this.raceLocation = raceLocation;
            this.raceNumber = raceNumber;
            this.mainForm = mainForm;
            // The controls must exist before the title and LoadRace write to them.
            // InitializeComponent also sets a plain title, which the next line overrides.
            InitializeComponent();
            this.Text = string.Format("レース詳細 {0:yyyy/MM/dd} {1} {2}R", raceDate, raceLocation.RaceLocationName, raceNumber);
            LoadRace();
        }

        private void InitializeComponent()
        {
            this.raceL = new System.Windows.Forms.Label();
            this.runnersLV = new System.Windows.Forms.ListView();
            this.horseNumberCH = new System.Windows.Forms.ColumnHeader();
            this.horseNameCH = new System.Windows.Forms.ColumnHeader();
            this.jockeyNameCH = new System.Windows.Forms.ColumnHeader();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.oddsB = new System.Windows.Forms.Button();
            this.analysisB = new System.Windows.Forms.Button();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // raceL
            // 
            this.raceL.Dock = System.Windows.Forms.DockStyle.Top;
            this.raceL.Location = new System.Drawing.Point(0, 0);
            this.raceL.Name = "raceL";
            this.raceL.Size = new System.Drawing.Size(360, 44);
            this.raceL.TabIndex = 1;
            // 
            // runnersLV
            // 
            this.runnersLV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.horseNumberCH,
            this.horseNameCH,
            this.jockeyNameCH});
            this.runnersLV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.runnersLV.FullRowSelect = true;
            this.runnersLV.Location = new System.Drawing.Point(0, 44);
            this.runnersLV.MultiSelect = false;
            this.runnersLV.Name = "runnersLV";
            this.runnersLV.Size = new System.Drawing.Size(360, 400);
            this.runnersLV.TabIndex = 0;
            this.runnersLV.UseCompatibleStateImageBehavior = false;
            this.runnersLV.View = System.Windows.Forms.View.Details;
            this.runnersLV.DoubleClick += new System.EventHandler(this.runnersLV_DoubleClick);
            // 
            // horseNumberCH
            // 
            this.horseNumberCH.Text = "馬番";
            this.horseNumberCH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.horseNumberCH.Width = 50;
            // 
            // horseNameCH
            // 
            this.horseNameCH.Text = "馬名";
            this.horseNameCH.Width = 180;
            // 
            // jockeyNameCH
            // 
            this.jockeyNameCH.Text = "騎手";
            this.jockeyNameCH.Width = 100;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.oddsB);
            this.buttonPanel.Controls.Add(this.analysisB);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 444);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(360, 36);
            this.buttonPanel.TabIndex = 2;
            // 
            // oddsB
            // 
            this.oddsB.Location = new System.Drawing.Point(8, 6);
            this.oddsB.Name = "oddsB";
            this.oddsB.Size = new System.Drawing.Size(100, 25);
            this.oddsB.TabIndex = 0;
            this.oddsB.Text = "オッズ取得";
            this.oddsB.UseVisualStyleBackColor = true;
            this.oddsB.Click += new System.EventHandler(this.oddsB_Click);
            // 
            // analysisB
            // 
            this.analysisB.Location = new System.Drawing.Point(116, 6);
            this.analysisB.Name = "analysisB";
            this.analysisB.Size = new System.Drawing.Size(100, 25);
            this.analysisB.TabIndex = 1;
            this.analysisB.Text = "分析";
            this.analysisB.UseVisualStyleBackColor = true;
            this.analysisB.Click += new System.EventHandler(this.analysisB_Click);
            // 
            // RaceDetailsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 480);
            this.Controls.Add(this.runnersLV);
            this.Controls.Add(this.raceL);
            this.Controls.Add(this.buttonPanel);
            this.Name = "RaceDetailsForm";
            this.Text = "レース詳細";
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// レース日のRACEとRCOV、保存されていればレースのオッズを読み込み、レースと出走馬を表示します。
        /// </summary>
        private void LoadRace()
        {
            // Both data sets for the day are needed; if either is missing, the form shows a
            // message and stops with its buttons disabled.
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
                // Race numbers start at 1, so race N sits at index N-1. A slot is null when no SE
                // record for that race was loaded, which leads to the missing-data message below.
                runners = race.SEDate.GetSERaceLocation(raceLocation).SEs[raceNumber - 1];
            }
            catch (JVExceptions.Exception.ExceptionClass)
            {
                // A venue missing from the SE data throws SELocationClassNotFoundException, which
                // derives from the caught type, and ends up here as null.
                raLocation = null;
                runners = null;
            }
            RAClass ra = raLocation == null ? null : raLocation.RAs[raceNumber - 1];
            if (ra == null || runners == null)
            {
                ShowMissing(string.Format("{0:yyyy/MM/dd} {1} {2}R のデータがありません。", raceDate, raceLocation.RaceLocationName, raceNumber));
                return;
            }

            // Created even when no odds are saved, so the odds button can download them later.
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
                // The double-click handler reads the runner back from Tag.
                item.Tag = se;
                runnersLV.Items.Add(item);
            }
        }

        private void ShowMissing(string message)
        {
            raceL.Text = message;
            // Disabling both buttons keeps their handlers from running with null race, rcov or
            // ob30. The list stays empty, so a double-click finds no selection.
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
                // Looked up by the untrimmed jockey code from the SE record; a missing jockey is
                // shown as information rather than as an error.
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
                // A failure in either download or save shows its message and leaves isOddsLoaded
                // and ReloadEvent untouched.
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
