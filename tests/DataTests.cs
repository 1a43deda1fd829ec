/*
 * Integration tests for the JV-Data download classes. Each test places data files in the sandbox
 * with Sandbox.ServeJVData, then runs a class's Download, and usually Save and a fresh Load. Each
 * array passed to ServeJVData is a file name followed by that file's record lines. RaceDate is
 * yesterday. Stamp names files by how many days before it and at what hour they were made, so file
 * order follows those times. OddsFile assembles the O1, O2, O4 and O5 records of Tokyo race 11 for
 * one release.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Caldavio.Code.NumberCombination;
using Caldavio.Code.Odds;
using Caldavio.KS;
using Caldavio.OB12;
using Caldavio.OB30;
using Caldavio.RACE;
using Caldavio.RCOV;
using Caldavio.SE;
using JVLinkOperation;
using Xunit;
using Location = JVLinkOperation.RaceLocationContainer.EnumerationRaceLocation;

namespace Tests
{
    public class DataTests
    {
        /// <summary>OB30 and OB12 serve a race from 08:00 of its day for a week: the test races run yesterday.</summary>
        public static readonly DateTime RaceDate = DateTime.Today.AddDays(-1);

        public DataTests()
        {
            Sandbox.Use();
        }

        /// <summary>
        /// With RaceDate 2024-06-09, Stamp(3, 9) is 2024-06-06 09:00, written "20240606090000", the
        /// 14-digit form the served file names carry.
        /// </summary>
        public static string Stamp(int daysBefore, int hour)
        {
            return RaceDate.AddDays(-daysBefore).AddHours(hour).ToString("yyyyMMddHHmmss");
        }

        [Fact]
        public void RACEDownloadSavesAndLoadsTheDaysRaceAndRunners()
        {
            // Three RACE files, oldest first. The first holds an RA for the day before RaceDate as
            // well as race 11. The second starts with an H1 record and holds a race-12 RA. The
            // third has the two SE records of race 11, horse 2 listed before horse 1.
            Sandbox.ServeJVData(
                new[] { "RACE_" + Stamp(3, 9) + ".txt", JVRecords.RA(RaceDate.AddDays(-1), 5, 1, "前日", 1200, "1000"),
                    JVRecords.RA(RaceDate, 5, 11, "東京優駿", 2400, "1540") },
                new[] { "RACE_" + Stamp(2, 9) + ".txt", JVRecords.Plain("H1", RaceDate, 100), JVRecords.RA(RaceDate, 5, 12, "読み飛ばし", 1400, "1620") },
                new[] { "RACE_" + Stamp(1, 9) + ".txt", JVRecords.SE(RaceDate, 5, 11, 2, "ダノンデサイル", "01170", "横山典"),
                    JVRecords.SE(RaceDate, 5, 11, 1, "ジャスティンミラノ", "01126", "戸崎圭") });
            RACEClass download = new RACEClass(RaceDate);
            download.Download();
            download.Save();

            // A fresh instance can only see what Save wrote, so the asserts below check the saved
            // files, not the downloaded data still held in memory.
            RACEClass race = new RACEClass(RaceDate);
            race.Load();
            Caldavio.RA.RALocationClass tokyo = race.RADate.GetRARaceLocation(new RaceLocationContainer(Location.Tokyo));
            Assert.Equal("東京優駿", tokyo.RAs[10].RaceMainTitle.Trim());
            // Race 1 came from the day before RaceDate and race 12 from the second file; neither
            // is expected to be kept.
            Assert.Null(tokyo.RAs[0]);
            Assert.Null(tokyo.RAs[11]);
            ArrayList runners = race.SEDate.GetSERaceLocation(new RaceLocationContainer(Location.Tokyo)).SEs[10];
            // Runners are expected in horse-number order, even though the file lists horse 2
            // first.
            Assert.Equal(new[] { 1, 2 }, new[] { ((SEClass)runners[0]).HorseNumber, ((SEClass)runners[1]).HorseNumber });
            Assert.Equal("ジャスティンミラノ", ((SEClass)runners[0]).HorseName);
            Assert.Equal("01170", ((SEClass)runners[1]).JockeyCode);
            Assert.Equal("横山典", ((SEClass)runners[1]).JockeyName);
        }

        [Fact]
        public void DownloadDeletesAnInvalidFileAndStartsAgain()
        {
            // The first RACE file has a name but no records, and a third file with hand-written
            // bytes is added next to the good one.
            Sandbox.ServeJVData(
                new[] { "RACE_" + Stamp(2, 9) + ".txt" },
                new[] { "RACE_" + Stamp(1, 9) + ".txt", JVRecords.RA(RaceDate, 6, 1, "新馬", 1800, "1005") });
            File.WriteAllBytes(Path.Combine(Sandbox.JVData, "RACE_" + Stamp(1, 10) + ".txt"), new byte[] { 0x52, 0x41, 0x81, 0x20 });
            RACEClass race = new RACEClass(RaceDate);
            race.Download();
            // Only the good file is expected to remain, and its race 1 at venue 6 is still read,
            // under Nakayama.
            Assert.Equal(new[] { "RACE_" + Stamp(1, 9) + ".txt" }, Array.ConvertAll(Directory.GetFiles(Sandbox.JVData), Path.GetFileName));
            Assert.Equal(1800, race.RADate.GetRARaceLocation(new RaceLocationContainer(Location.Nakayama)).RAs[0].Distance);

            // The same check for RCOVClass: one good RCVN file followed by an empty one, with
            // exactly one UM and one KS expected from the good file.
            Sandbox.ServeJVData(new[] { "RCVN_" + Stamp(1, 9) + ".txt", JVRecords.Plain("UM", RaceDate, 1887), JVRecords.KS("01126", "戸崎　圭太", "19800811", "19980301") },
                new[] { "RCVN_" + Stamp(1, 10) + ".txt" });
            RCOVClass rcov = new RCOVClass(RaceDate);
            rcov.Download();
            Assert.Single(rcov.UMs);
            Assert.Single(rcov.KSs);
        }

        [Fact]
        public void RCOVDownloadSavesAndLoadsHorsesAndJockeys()
        {
            // One UM record and two KS records for the day.
            Sandbox.ServeJVData(new[] { "RCVN_" + Stamp(1, 9) + ".txt", JVRecords.Plain("UM", RaceDate, 1887),
                JVRecords.KS("01126", "戸崎　圭太", "19800811", "19980301"), JVRecords.KS("01170", "横山　典弘", "19680223", "19860301") });
            RCOVClass download = new RCOVClass(RaceDate);
            download.Download();
            download.Save();

            RCOVClass rcov = new RCOVClass(RaceDate);
            rcov.Load();
            Assert.Single(rcov.UMs);
            KSClass ks = rcov.KSs.GetKSData("01170");
            Assert.Equal("横山　典弘", ks.JockeyName);
            // Name, birthday and licence date come from the JVRecords.KS arguments. The deletion
            // date, gender, prize total and ranking count are filled in by JVRecords itself, and
            // the absent deletion date is read as DateTime.MinValue.
            Assert.Equal(new DateTime(1968, 2, 23), ks.BirthDay);
            Assert.Equal(new DateTime(1986, 3, 1), ks.JockeyLicenseDeliveryDate);
            Assert.Equal(DateTime.MinValue, ks.JockeyLicenseDeletionDate);
            Assert.Equal("男性", ks.GenderClassification.GenderString);
            Assert.Equal(1234500, ks.ScoreInformation[0].FlatMainPrizeTotal);
            Assert.Equal(42, ks.ScoreInformation[0].FlatRankingCount[0]);
            // A jockey code that is not in the data is expected to throw rather than return null.
            Assert.Throws<KSCollectionClass.Exceptions.DataNotFoundException>(() => rcov.KSs.GetKSData("09999"));
        }

        /// <summary>The four odds records of a race released at "MMddHHmm", quinella 3-7 at the given odds.</summary>
        public static string[] OddsFile(string release, string quinella37)
        {
            // The six digits given for quinella 3-7 are read as ten times the odds: "000150" is
            // expected to load as 15.0 and "000180" as 18.0.
            return new[] { "0B30_" + RaceDate.ToString("yyyyMMdd") + "05030211.txt",
                JVRecords.Odds("O1", RaceDate, 5, 11, release, 10, 0, "03003502", 1, "07002101", 2, "05009903", 0, "030015002101"),
                JVRecords.Odds("O2", RaceDate, 5, 11, release, 10, 0, "0307" + quinella37 + "001", 1, "0305000450002"),
                JVRecords.Odds("O4", RaceDate, 5, 11, release, 10, 0, "0703000250001"),
                JVRecords.Odds("O5", RaceDate, 5, 11, release, 10, 0, "030507001200001") };
        }

        [Fact]
        public void OB30KeepsEachReleaseAndLoadsByReleaseTime()
        {
            // Two releases of the same race, 09:30 and 10:30 on RaceDate, in MMddHHmm form.
            string earlier = RaceDate.ToString("MMdd") + "0930", later = RaceDate.ToString("MMdd") + "1030";
            RaceLocationContainer tokyo = new RaceLocationContainer(Location.Tokyo);
            // Clears odds saved earlier, so only these two releases exist; the count of 2 below
            // relies on that.
            Sandbox.ClearOdds();
            foreach (string[] file in new[] { OddsFile(earlier, "000180"), OddsFile(later, "000150") })
            {
                // Each release is served, downloaded and saved on its own, and the second save is
                // expected to keep the first rather than replace it.
                Sandbox.ServeJVData(file);
                OB30Class download = new OB30Class(RaceDate, tokyo, 3, 2, 11);
                download.Download();
                download.Save();
            }

            OB30Class newest = new OB30Class(RaceDate, tokyo, 3, 2, 11);
            // DateTime.MaxValue admits every release, so the newest one, 10:30 with quinella 3-7
            // at 15.0, is loaded.
            newest.Load(DateTime.MaxValue);
            NumberCombination2Class pair = new NumberCombination2Class(3, 7, NumberCombination2Class.EnumerationTicketClassification.Quinella, true);
            Assert.Equal(15.0, newest.GetOdds(OB30Class.EnumerationTicketType.Quinella, pair).Odds, 6);
            // The win list is expected to start with horse 7 and then horse 3, and the quinella
            // list with 3-7 and then 3-5.
            Assert.Equal(new[] { 7, 3 }, new[] { ((WinOddsClass)newest.O1.WinOddsArray[0]).HorseNumber, ((WinOddsClass)newest.O1.WinOddsArray[1]).HorseNumber });
            Assert.Equal(10, newest.O1.RegisteredHorseCount);
            Assert.Equal(new[] { "3-7", "3-5" }, new[] { ((QuinellaOddsClass)newest.O2.QuinellaOddsArray[0]).NumberCombination.NumberCombinationString,
                ((QuinellaOddsClass)newest.O2.QuinellaOddsArray[1]).NumberCombination.NumberCombinationString });

            OB30Class older = new OB30Class(RaceDate, tokyo, 3, 2, 11);
            // A limit of 10:00 on RaceDate excludes the 10:30 release, so the 09:30 one with 18.0
            // is loaded.
            older.Load(RaceDate.AddHours(10));
            Assert.Equal(18.0, older.GetOdds(OB30Class.EnumerationTicketType.Quinella, pair).Odds, 6);
            Assert.Equal(2, Caldavio.O2.O2Class.GetSavedReleaseDateTimes(new RaceKeyContainer(RaceDate, tokyo, 11),
                Caldavio.O2.O2Class.GetFilePath(RaceDate, tokyo, 11)).Count);
            // Both releases are later than 09:00, so O1 finds nothing to load and throws.
            Assert.Throws<Caldavio.BreakingOdds.BreakingOddsClass.Exceptions.DataNullException>(() => older.O1.Load(RaceDate.AddHours(9)));
            // An O1 for a date nine days back, never loaded, has no data and refuses to save.
            Assert.Throws<Caldavio.BreakingOdds.BreakingOddsClass.Exceptions.DataNullException>(
                () => new Caldavio.O1.O1Class(RaceDate.AddDays(-9), tokyo, 1).Save());
        }

        [Fact]
        public void O1ListsRunningHorsesByOddsThenScratchedAndUnbackedOnes()
        {
            Caldavio.O1.O1Class o1 = new Caldavio.O1.O1Class(JVRecords.Odds("O1", RaceDate, 5, 11, RaceDate.ToString("MMdd") + "1000", 4, 0,
                "01------", 1, "02003502", 2, "03002101", 3, "04000004"));
            // The expected order is 3, 2, 1, 4; horse 1's field is dashes and horse 4's ends in
            // zeros.
            Assert.Equal(new[] { 3, 2, 1, 4 }, o1.WinOddsArray.Cast<WinOddsClass>().Select(w => w.HorseNumber).ToArray());
        }

        [Fact]
        public void OB12DownloadSavesTheDaysRefunds()
        {
            // An HR record for RaceDate, one for the day before, and an SE for horse 4 of Tokyo
            // race 11.
            Sandbox.ServeJVData(new[] { "0B12_" + RaceDate.ToString("yyyyMMdd") + ".txt", JVRecords.Plain("HR", RaceDate, 717),
                JVRecords.Plain("HR", RaceDate.AddDays(-1), 717), JVRecords.SE(RaceDate, 5, 11, 4, "レガレイラ", "05386", "ルメール") });
            OB12Class download = new OB12Class(RaceDate, new RaceLocationContainer(Location.Tokyo), 3, 2, 11);
            download.Download();
            download.Save();
            // The SE record of the race is expected on the downloaded instance itself, without a
            // Load.
            Assert.Equal("レガレイラ", download.Se.HorseName);

            Caldavio.HR.HRCollectionClass hrs = new Caldavio.HR.HRCollectionClass(RaceDate);
            hrs.Load();
            // Only the HR of RaceDate is expected in its saved collection; the previous day's
            // record is not kept.
            Assert.Single(hrs);
        }
    }
}
