/*
 * Drives the main window end to end against the sandboxed JV-Link. Records built by JVRecords are
 * served, then downloaded and saved. The race details, analysis, bet and jockey windows are then
 * opened and their contents checked. Odds downloads are also checked for the files and status text
 * they leave. Each test gets its own shown MainForm set to the shared race date.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalysisResultOutputOperation;
using AnalysisResultOutputOperation.XML;
using Caldavio;
using Caldavio.Data;
using Caldavio.KS;
using Caldavio.RACE;
using Caldavio.RCOV;
using JVLinkOperation;
using Ldl.ServerCertification.License;
using Xunit;

namespace Tests
{
    public class RaceWindowsTests : IDisposable
    {
        private static readonly DateTime RaceDate = DataTests.RaceDate;
        /// <summary>
        /// Only "MMdd"; the odds helpers append "HHmm" to make the "MMddHHmm" release time, e.g.
        /// "1000" for 10:00.
        /// </summary>
        private static readonly string Release = RaceDate.ToString("MMdd");
        private readonly MainForm mainForm;

        public RaceWindowsTests()
        {
            Sandbox.Use();
            LicenseClass.IsBracketQuinella = true;
            LicenseClass.IsQuinella = true;
            mainForm = new MainForm();
            mainForm.raceDateDTP.Value = RaceDate;
            mainForm.Show();
        }

        public void Dispose()
        {
            mainForm.Dispose();
            // The licence flags are static, so they are reset here or they would stay on for later
            // tests.
            LicenseClass.IsBracketQuinella = false;
            LicenseClass.IsQuinella = false;
        }

        /// <summary>
        /// Downloads and saves yesterday's Tokyo 11R with the given number of runners, its odds not
        /// yet saved, then serves those odds at 10:00.
        /// </summary>
        private static void SaveRace(int horses)
        {
            // The day before the race at 12:00:00, used in the RACE_ and RCVN_ file names the
            // sandbox serves.
            string stamp = RaceDate.AddDays(-1).ToString("yyyyMMdd") + "120000";
            string[] race = new[] { "RACE_" + stamp + ".txt", JVRecords.RA(RaceDate, 5, 11, "天皇賞", 2000, "1540") }
                .Concat(Enumerable.Range(1, horses).Select(h => JVRecords.SE(RaceDate, 5, 11, h, "ウマ" + h, (1000 + h).ToString("00000"), "騎手" + h))).ToArray();
            // Runner h gets jockey code 1000+h padded to five digits, e.g. 01003 for horse 3, and
            // the RCVN data holds a KS record under that same code, so each runner's jockey can be
            // looked up.
            string[] rcov = new[] { "RCVN_" + stamp + ".txt", JVRecords.Plain("UM", RaceDate, 1887) }
                .Concat(Enumerable.Range(1, horses).Select(h => JVRecords.KS((1000 + h).ToString("00000"), "騎手　" + h, "19800101", "20000301"))).ToArray();
            Sandbox.ServeJVData(race, rcov);
            RACEClass downloadRace = new RACEClass(RaceDate);
            downloadRace.Download();
            downloadRace.Save();
            RCOVClass downloadRcov = new RCOVClass(RaceDate);
            downloadRcov.Download();
            downloadRcov.Save();
            // Odds are cleared before new ones are served, so the saved race starts without
            // downloaded odds; the second test's first analysis window relies on that.
            Sandbox.ClearOdds();
            ServeOdds(horses, "1000", 1.0);
        }

        private static void ServeOdds(int horses, string time, double scale)
        {
            // The file name carries venue 05, the "03" and "02" fields and race 11, the same
            // values JVRecords.Key writes into every record.
            Sandbox.ServeJVData(new[] { "0B30_" + RaceDate.ToString("yyyyMMdd") + "05030211.txt" }
                .Concat(JVRecords.RaceOdds(RaceDate, horses, Release + time, scale)).ToArray());
        }

        private static bool HasText(Control control, string text)
        {
            return control.Text.Contains(text) || control.Controls.Cast<Control>().Any(c => HasText(c, text));
        }

        private T OpenChild<T>(Button button) where T : Form
        {
            button.PerformClick();
            // Last, because earlier windows of the same type may still be open; the second test
            // opens two analysis windows.
            return mainForm.MdiChildren.OfType<T>().Last();
        }

        private static string[] Column(ListView listView, int column)
        {
            return listView.Items.Cast<ListViewItem>().Select(item => item.SubItems[column].Text).ToArray();
        }

        [Fact]
        public void DetailsOddsAnalysisAndBetWorkFromTheMainWindow()
        {
            SaveRace(10);
            mainForm.OpenRace();
            RaceDetailsForm details = mainForm.RaceDetailsForm;
            Assert.Contains("天皇賞", details.raceL.Text);
            Assert.Equal(10, details.runnersLV.Items.Count);
            Assert.Equal(new[] { "ウマ1", "騎手1" }, new[] { details.runnersLV.Items[0].SubItems[1].Text, details.runnersLV.Items[0].SubItems[2].Text });

            details.oddsB.PerformClick();
            mainForm.derandomizeCB.Checked = true;
            RaceAnalysisForm analysis = OpenChild<RaceAnalysisForm>(details.analysisB);
            Assert.True(analysis.listView1.Visible);
            string[] quinellaOdds = Column(analysis.listView3, 2);
            // Win odds grow with horse number, so 1-2 has the lowest quinella odds, 3.0 × 4.5 ×
            // 0.7, about 9.45, and the column runs in ascending order of odds.
            Assert.Equal("1-2", analysis.listView3.Items[0].SubItems[1].Text);
            Assert.Equal(quinellaOdds.OrderBy(o => double.Parse(o)).ToArray(), quinellaOdds);
            Assert.False(string.IsNullOrEmpty(mainForm.Pattern));

            RaceBetForm bet = mainForm.RaceBetForm;
            Assert.All(bet.ticketDGVs, grid => Assert.NotEmpty(grid.Rows));
            // Grid 1 holds the quinella tickets; its first row starts at the default bet in cell
            // 5, and the edit to 500 must reach the saved file.
            Assert.Equal(RaceBetForm.DEFAULT_BET_AMOUNT, bet.ticketDGVs[1].Rows[0].Cells[5].Value);
            bet.ticketDGVs[1].Rows[0].Cells[5].Value = 500;
            bet.saveB.PerformClick();
            // Race time 3 and race day 2 match the "03" and "02" of the record key; this race has
            // course None.
            AnalysisResult saved = SerializeOperation.Deserialize(RaceDate, RaceLocationContainer.EnumerationRaceLocation.Tokyo, 3, 2, 11, CourseContainer.CourseTypes.None);
            Assert.Equal("天皇賞", saved.RaceInformation.Title);
            Ticket first = saved.TicketInformation.QuinellaTicketContainer.Tickets[0];
            Assert.Equal("1-2", first.NumberCombination.ToString());
            Assert.Equal(500, first.BetAmount);
            Assert.Equal(bet.ticketDGVs[3].Rows.Count, saved.TicketInformation.TrioTicketContainer.Tickets.Count);

            ServeOdds(10, "1100", 2.0);
            details.oddsB.PerformClick();
            // Scale 2.0 doubles every win odds, and a quinella is the product of two of them, so
            // 1-2 grows fourfold, about 9.45 to 37.8. The already open analysis window must show
            // the new value, compared to zero decimals.
            Assert.Equal(double.Parse(quinellaOdds[0]) * 4, double.Parse(analysis.listView3.Items[0].SubItems[2].Text), 0);

            details.runnersLV.Items[2].Selected = true;
            // Calls the private double-click handler through reflection with a null sender, acting
            // on the selected third runner.
            typeof(RaceDetailsForm).GetMethod("runnersLV_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(details, new object[] { null, EventArgs.Empty });
            JockeyInformationForm jockey = mainForm.MdiChildren.OfType<JockeyInformationForm>().Single();
            Assert.True(HasText(jockey, "騎手　3"));
            // The KS record's date field, written from "20000301", must appear as "2000/03/01" in
            // column 1.
            Assert.Contains("2000/03/01", Column((ListView)jockey.Controls.Find("listView1", true)[0], 1));
        }

        [Fact]
        public void SmallFieldHidesBracketListsAndMissingOddsShowTheMessage()
        {
            SaveRace(6);
            // With this setting on, the quinella grid must hold every pair of the 6 horses exactly
            // once: 6 × 5 / 2 = 15 rows.
            mainForm.Settings.Setting.BetSetting.DoMoreTicketsAdd = true;
            mainForm.OpenRace();
            RaceDetailsForm details = mainForm.RaceDetailsForm;
            RaceAnalysisForm withoutOdds = OpenChild<RaceAnalysisForm>(details.analysisB);
            // No odds have been downloaded yet, so this analysis window shows the missing-odds
            // message.
            Assert.True(HasText(withoutOdds, "オッズが取得できませんでした"));

            details.oddsB.PerformClick();
            RaceAnalysisForm small = OpenChild<RaceAnalysisForm>(details.analysisB);
            Assert.False(small.listView1.Visible);
            Assert.False(small.listView2.Visible);
            string[] quinellas = mainForm.RaceBetForm.ticketDGVs[1].Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[1].Value).ToArray();
            Assert.Equal(15, quinellas.Distinct().Count());
            Assert.Equal(15, quinellas.Length);

            // Reopens the race and closes both analysis windows before the last odds click; the
            // test passes as long as that click throws nothing.
            mainForm.OpenRace();
            withoutOdds.Close();
            small.Close();
            details.oddsB.PerformClick();
        }

        [Fact]
        public void DownloadSavesTheChosenRacesOddsOnlyWithTheDatesRA()
        {
            RaceLocationContainer tokyo = new RaceLocationContainer(RaceLocationContainer.EnumerationRaceLocation.Tokyo);
            string stamp = RaceDate.AddDays(-1).ToString("yyyyMMdd") + "120000";
            Sandbox.ClearOdds();
            Sandbox.ServeJVData(new[] { "RACE_" + stamp + ".txt", JVRecords.RA(RaceDate, 5, 11, "天皇賞", 2000, "1540"), JVRecords.SE(RaceDate, 5, 11, 1, "ウマ1", "01001", "騎手1") },
                new[] { "0B30_" + RaceDate.ToString("yyyyMMdd") + "05030211.txt" }.Concat(JVRecords.RaceOdds(RaceDate, 10, Release + "1000", 1.0)).ToArray());
            // A single download with the O1 flag must leave the odds files for Tokyo 11R and
            // report all of O1/O2/O4/O5 in the status.
            mainForm.Download(DataSelectForm.DataTypes.RA | DataSelectForm.DataTypes.SE | DataSelectForm.DataTypes.O1);
            Assert.True(Caldavio.OB30.OB30Class.CheckDataFilesExist(RaceDate, tokyo, 11));
            Assert.Contains("O1/O2/O4/O5 を取得しました", mainForm.statusL.Text);

            Sandbox.ClearOdds();
            // With the odds cleared and the date's RA file deleted, downloading O1 alone must save
            // no odds and set the failure status. It must also show exactly one dialog, whose
            // caption Sandbox.CloseDialogs collects.
            File.Delete(Caldavio.RA.RADateClass.GetFilePath(RaceDate));
            string[] captions = Sandbox.CloseDialogs(() => mainForm.Download(DataSelectForm.DataTypes.O1));
            Assert.Empty(Directory.GetFiles(Ldl.Path.PathsClass.Folders.O1));
            Assert.Contains("O1/O2/O4/O5 を取得できませんでした", mainForm.statusL.Text);
            Assert.Equal(new[] { "O1/O2/O4/O5 の取得に失敗しました" }, captions);
        }

        [Fact]
        public void DetailsSayWhenTheDatesDataIsMissing()
        {
            // No test saves data for this date, so the details window says so and disables the
            // analysis button.
            mainForm.raceDateDTP.Value = new DateTime(2001, 1, 6);
            mainForm.OpenRace();
            Assert.Contains("データがありません", mainForm.RaceDetailsForm.raceL.Text);
            Assert.False(mainForm.RaceDetailsForm.analysisB.Enabled);
        }
    }
}
