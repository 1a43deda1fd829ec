/*
 * Exercises the shared libraries one at a time: string encryption, saving and loading an analysis
 * result as XML, parsing odds entries, hour-minute times and horse pairs, the WibuKey check and
 * the clock control. xUnit builds a new instance for each test, so Sandbox.Use() runs before every
 * one of them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using AnalysisResultOutputOperation;
using AnalysisResultOutputOperation.XML;
using CryptographyDll;
using JVLinkOperation;
using JVLinkOperation.NumberCombination;
using JVLinkOperation.Odds;
using WibuKeyDll;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        public LibraryTests()
        {
            Sandbox.Use();
        }

        [Fact]
        public void CryptographyRoundTripsAndDecryptsNullToEmpty()
        {
            // The key and IV are 32 and 16 bytes; the round trip must give back the text, and null
            // decrypts to an empty string rather than null.
            CryptographyClass cc = new CryptographyClass(new byte[32], new byte[16]);
            string encrypted = cc.Encrypt("ライセンス-1234");
            Assert.NotEqual("ライセンス-1234", encrypted);
            Assert.Equal("ライセンス-1234", cc.Decrypt(encrypted));
            Assert.Equal("", cc.Decrypt(null));
        }

        [Fact]
        public void SerializeWritesAnalysisResultThatDeserializeReadsBack()
        {
            DateTime raceDate = new DateTime(2024, 6, 2);
            AnalysisResult result = new AnalysisResult
            {
                OutputInformation = new OutputInformation { CourseType = CourseContainer.CourseTypes.B },
                RaceInformation = new RaceInformation
                {
                    RaceDate = raceDate, RaceLocation = RaceLocationContainer.EnumerationRaceLocation.Tokyo,
                    RaceTime = 3, RaceDay = 2, RaceNumber = 11, Title = "日本ダービー", HorseCount = 18
                },
                TicketInformation = new TicketInformation
                {
                    QuinellaTicketContainer = new TicketContainer { Tickets = new List<Ticket> { new Ticket {
                        TicketType = TicketTypeContainer.EnumerationTicketType.Quinella,
                        NumberCombination = new NumberCombination2(3, 7, NumberCombination2.EnumerationTicketClassification.Quinella, true),
                        Odds = 12.5, BetAmount = 300 } } },
                    TrioTicketContainer = new TicketContainer { Tickets = new List<Ticket> { new Ticket {
                        TicketType = TicketTypeContainer.EnumerationTicketType.Trio,
                        NumberCombination = new NumberCombination3(1, 5, 9, true),
                        Odds = 150.2, BetAmount = 100 } } }
                }
            };

            // Deserialize is given the same date, location, race time 3, race day 2, race number
            // 11 and course B that the saved result carries, which is how it finds what Serialize
            // wrote.
            SerializeOperation.Serialize(result);
            AnalysisResult read = SerializeOperation.Deserialize(raceDate, RaceLocationContainer.EnumerationRaceLocation.Tokyo,
                3, 2, 11, CourseContainer.CourseTypes.B);

            Assert.Equal(raceDate, read.RaceInformation.RaceDate);
            Assert.Equal(11, read.RaceInformation.RaceNumber);
            Assert.Equal("日本ダービー", read.RaceInformation.Title);
            Ticket quinella = read.TicketInformation.QuinellaTicketContainer.Tickets[0];
            Assert.Equal("3-7", quinella.NumberCombination.ToString());
            Assert.Equal(12.5, quinella.Odds);
            Assert.Equal(300, quinella.BetAmount);
            Ticket trio = read.TicketInformation.TrioTicketContainer.Tickets[0];
            // The trio is read through its three number fields after a cast, so the combination
            // read back must be a NumberCombination3.
            Assert.Equal(new[] { 1, 5, 9 }, new[] { ((NumberCombination3)trio.NumberCombination).FirstNumber,
                ((NumberCombination3)trio.NumberCombination).SecondNumber, ((NumberCombination3)trio.NumberCombination).ThirdNumber });
            Assert.Equal(150.2, trio.Odds);
        }

        [Fact]
        public void OddsEntriesParseIntoNumbersAndCombination()
        {
            // A win entry is horse number (2 digits), odds in tenths (4) and ranking (2):
            // "05012303" gives horse 5, 0123 = 12.3 and rank 3.
            WinOddsContainer win = new WinOddsContainer("05012303");
            Assert.Equal(5, win.HorseNumber);
            Assert.Equal(12.3, win.Odds.Odds, 6);
            Assert.Equal(OddsContainer.EnumerationStatus.Normal, win.Odds.StatusEnumeration);
            Assert.Equal(3, win.FavoriteRanking.FavoriteRanking);

            // A quinella entry is two horse numbers, odds in tenths (6) and ranking (3):
            // "0702001234015" reads 07 and 02, stored ascending as 2 and 7, then 001234 = 123.4
            // and rank 15.
            QuinellaOddsContainer quinella = new QuinellaOddsContainer("0702001234015");
            Assert.Equal(2, quinella.NumberCombination.FirstNumber);
            Assert.Equal(7, quinella.NumberCombination.LastNumber);
            Assert.Equal(123.4, quinella.Odds.Odds, 6);
            Assert.Equal(15, quinella.FavoriteRanking.FavoriteRanking);
            // All-zero odds, as in "06000009", give the NoBet status instead of odds of 0.0.
            Assert.Equal(OddsContainer.EnumerationStatus.NoBet, new WinOddsContainer("06000009").Odds.StatusEnumeration);
        }

        [Fact]
        public void HourMinuteTimesParseAndHorsePairsStayApartWithoutSeparator()
        {
            // "1540" becomes today at 15:40, with the date part taken from DateTime.Today.
            Assert.Equal(DateTime.Today.AddHours(15).AddMinutes(40), DateTimeStringContainer.ConvertToDateTime("1540"));
            // Joined without padding, 1 with 12 and 11 with 2 would both read "112"; the
            // separator-free text must still tell the two pairs apart.
            Assert.NotEqual(new NumberCombination2(1, 12, NumberCombination2.EnumerationTicketClassification.Quinella, false).NumberCombinationStringWithoutSeparator,
                new NumberCombination2(11, 2, NumberCombination2.EnumerationTicketClassification.Quinella, false).NumberCombinationStringWithoutSeparator);
        }

        [Fact]
        public void WibuKeyIsNeverFound()
        {
            // In the sandbox the check fails by throwing ValidWibuKeyNotFountException with a
            // nonzero error code, while the serial number lookup returns null instead of throwing.
            WibuKey.Exceptions.ValidWibuKeyNotFountException e =
                Assert.Throws<WibuKey.Exceptions.ValidWibuKeyNotFountException>(() => WibuKey.CheckWibuKey());
            Assert.NotEqual(0, e.WkErrorCode);
            Assert.Null(WibuKey.GetSerialNumber(false));
        }

        [Fact]
        public void ClockControlShowsTimeInDisplayFormatOnTick()
        {
            using (ClockControl.ClockControl clock = new ClockControl.ClockControl())
            {
                clock.DisplayFormat = "yyyy年MM月dd日";
                clock.Interval = 10;
                clock.RefreshTimerEnabled = true;
                // Waits at most five seconds for the first child control to get text. DoEvents
                // pumps this thread's messages so a timer that ticks through the message queue can
                // fire, with a 10 ms sleep between passes.
                DateTime until = DateTime.Now.AddSeconds(5);
                while (clock.Controls[0].Text == "" && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                // The format shows only the date, so text set by the tick still matches
                // DateTime.Now formatted the same way.
                Assert.Equal(DateTime.Now.ToString("yyyy年MM月dd日"), clock.Controls[0].Text);
            }
            using (ClockControl.ClockControl clock = new ClockControl.ClockControl())
            {
                // A freshly built clock has its refresh timer on without being told to.
                Assert.True(clock.RefreshTimerEnabled);
            }
        }
    }
}
