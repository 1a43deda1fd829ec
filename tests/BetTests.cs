/*
 * Tests settings loading and the betting flow. xUnit builds a new instance for each test, so
 * Sandbox.Use in the constructor runs before every test. The settings test first checks the
 * defaults with no file, then writes a full XML file and loads it. The bet tests build a bet on
 * Tokyo race 11 for a quinella with default Settings. They expect either a fixed sequence of
 * dialog texts or an exception.
 */
using System;
using System.IO;
using Caldavio.Setting;
using JVLinkOperation;
using Xunit;

namespace Tests
{
    public class BetTests
    {
        public BetTests()
        {
            Sandbox.Use();
        }

        [Fact]
        public void SettingsReadsTheFileAndDefaultsWithoutOne()
        {
            // File.Delete does nothing when the file is absent, so this also works on a clean
            // sandbox.
            File.Delete(Settings.FILE_PATH);
            Settings defaults = new Settings();
            defaults.Load();
            Assert.Equal("", defaults.Setting.IPat.INetId);
            Assert.False(defaults.Setting.BetSetting.DoMoreTicketsAdd);

            File.WriteAllText(Settings.FILE_PATH, "<SettingClass><IPat><INetId>AB12CD34</INetId><AffiliateNumber>12345678</AffiliateNumber>"
                + "<Password>1234</Password><PARS>5678</PARS></IPat><BetSetting><DoMoreTicketsAdd>true</DoMoreTicketsAdd></BetSetting></SettingClass>");
            Settings settings = new Settings();
            settings.Load();
            // Deleted before the asserts, so a failing assert still leaves no settings file behind
            // for other tests.
            File.Delete(Settings.FILE_PATH);
            Assert.Equal("AB12CD34", settings.Setting.IPat.INetId);
            Assert.Equal("12345678", settings.Setting.IPat.AffiliateNumber);
            Assert.Equal("1234", settings.Setting.IPat.Password);
            Assert.Equal("5678", settings.Setting.IPat.PARS);
            Assert.True(settings.Setting.BetSetting.DoMoreTicketsAdd);
        }

        [Fact]
        public void BetStopsAtTheLoginPageTheBrowserDoesNotFind()
        {
            Caldavio.Bet.Bet bet = new Caldavio.Bet.Bet(DateTime.Today, new RaceLocationContainer(RaceLocationContainer.EnumerationRaceLocation.Tokyo), 11,
                new TicketTypeContainer(TicketTypeContainer.EnumerationTicketType.Quinella), new Settings());
            // A stake above 990,000 is a batch of its own: three betting windows, then the call returns.
            foreach (int amount in new[] { 100, 1000000, 100 })
            {
                bet.AddTicket(new Caldavio.Bet.BetTicketClass(new JVLinkOperation.NumberCombination.NumberCombination2(1, 2,
                    JVLinkOperation.NumberCombination.NumberCombination2.EnumerationTicketClassification.Quinella, true), amount));
            }
            // Per the comment above, 1,000,000 exceeds 990,000, so the stakes go out as three
            // batches: 100, then 1,000,000, then 100. Each batch is expected to give an error text
            // followed by the explorer's, six texts in all.
            Assert.Equal(new[] { "投票エラー", "投票エクスプローラー", "投票エラー", "投票エクスプローラー", "投票エラー", "投票エクスプローラー" },
                Sandbox.CloseDialogs(() => bet.BetTickets(false)));
        }

        [Fact]
        public void BetTicketsWithoutTicketsThrows()
        {
            Caldavio.Bet.Bet bet = new Caldavio.Bet.Bet(DateTime.Today, new RaceLocationContainer(RaceLocationContainer.EnumerationRaceLocation.Tokyo), 11,
                new TicketTypeContainer(TicketTypeContainer.EnumerationTicketType.Quinella), new Settings());
            // With no AddTicket call, BetTickets is expected to throw rather than open anything.
            Assert.Throws<Caldavio.Bet.Bet.Exceptions.BetTicketsNullException>(() => bet.BetTickets(false));
        }
    }
}
