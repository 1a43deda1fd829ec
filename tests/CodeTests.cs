/*
 * Tests parsing and helper classes, each after Sandbox.Use. The areas covered are: RAClass reading
 * a track and post time from a generated RA record; RADateClass grouping races by venue;
 * DayOfWeekSearchClass finding the latest given weekday; the two- and three-horse number
 * combinations; and OrderClass shuffling a ListView from a seed. JVRecords builds the record
 * strings. The asserts tie venue 5 to Tokyo and venue 9 to Hanshin.
 */
using System;
using System.Windows.Forms;
using Caldavio.Code;
using Caldavio.Code.NumberCombination;
using Caldavio.RA;
using Caldavio.Search;
using JVLinkOperation;
using Xunit;
using Location = JVLinkOperation.RaceLocationContainer.EnumerationRaceLocation;

namespace Tests
{
    public class CodeTests
    {
        public CodeTests()
        {
            Sandbox.Use();
        }

        [Fact]
        public void RAClassParsesTrackAndPostTime()
        {
            RAClass ra = new RAClass(JVRecords.RA(new DateTime(2024, 6, 2), 5, 11, "東京優駿", 2400, "1540"));
            Assert.Equal("芝・左", ra.TrackCode.TrackName);
            // Post time "1540" combined with the race date gives 15:40 on 2 June 2024.
            Assert.Equal(new DateTime(2024, 6, 2, 15, 40, 0), ra.PostTime);
        }

        [Fact]
        public void RADateClassKeepsEachVenueAndRefusesMissingOnes()
        {
            DateTime raceDate = new DateTime(2024, 6, 9);
            RADateClass raDate = new RADateClass(raceDate);
            raDate.Insert(new RAClass(JVRecords.RA(raceDate, 5, 1, "三歳未勝利", 1600, "1000")));
            raDate.Insert(new RAClass(JVRecords.RA(raceDate, 9, 11, "宝塚記念", 2200, "1540")));
            // RAs is indexed from zero, so race 11 sits at index 10 and race 1 at index 0; the
            // title is compared after Trim.
            Assert.Equal("宝塚記念", raDate.GetRARaceLocation(new RaceLocationContainer(Location.Hanshin)).RAs[10].RaceMainTitle.Trim());
            Assert.Equal(1600, raDate.GetRARaceLocation(new RaceLocationContainer(Location.Tokyo)).RAs[0].Distance);
            // No Kyoto race was inserted, so asking for that venue is expected to throw rather
            // than return null.
            Assert.Throws<RADateClass.Exceptions.RALocationClassNotFoundException>(
                () => raDate.GetRARaceLocation(new RaceLocationContainer(Location.Kyoto)));
            // A date with nothing inserted refuses to save.
            Assert.Throws<RADateClass.Exceptions.DataNullException>(() => new RADateClass(raceDate.AddDays(1)).Save());
        }

        [Fact]
        public void DayOfWeekSearchFindsLatestSaturdayOnOrBefore()
        {
            // 5 June 2024 is a Wednesday, so the latest Saturday on or before it is 1 June,
            // returned with no time of day.
            Assert.Equal(new DateTime(2024, 6, 1), DayOfWeekSearchClass.SearchDateTimeFromDayOfWeek(new DateTime(2024, 6, 5, 13, 0, 0), DayOfWeek.Saturday));
            // 8 June 2024 is itself a Saturday, so that same day comes back at midnight.
            Assert.Equal(new DateTime(2024, 6, 8), DayOfWeekSearchClass.SearchDateTimeFromDayOfWeek(new DateTime(2024, 6, 8, 9, 30, 0), DayOfWeek.Saturday));
        }

        [Fact]
        public void NumberCombination2ClassParsesPairAndRejectsBadInput()
        {
            // With sorting on, "04-03" is expected to yield 3 first and 4 last.
            NumberCombination2Class pair = new NumberCombination2Class("04-03", NumberCombination2Class.EnumerationTicketClassification.Quinella, true);
            Assert.Equal(3, pair.FirstNumber);
            Assert.Equal(4, pair.LastNumber);
            Assert.True(pair.IsSorted);
            Assert.True(new NumberCombination3Class("5-1-3", true).IsSorted);
            // With sorting off, 11 and 3 keep their order, and each takes two digits: "11"
            // followed by "03".
            Assert.Equal("1103", new NumberCombination2Class(11, 3, NumberCombination2Class.EnumerationTicketClassification.Quinella, false).NumberCombinationStringWithoutSeparator);
            Assert.Throws<NumberCombination2Class.Exceptions.NumberStringLengthInvalidException>(
                () => new NumberCombination2Class("0304", NumberCombination2Class.EnumerationTicketClassification.Quinella, true));
            Assert.Throws<NumberCombination2Class.Exceptions.NumberInvalidException>(
                () => new NumberCombination2Class(9, 1, NumberCombination2Class.EnumerationTicketClassification.BracketQuinella, true));
        }

        [Fact]
        public void OrderListViewAtRandomRepeatsForSameSeed()
        {
            // Two runs with seed 7 must give the same order.
            string[] first = Shuffle(7), second = Shuffle(7);
            Assert.Equal(first, second);
            // For seed 7, items 0 and 4 are expected back in their places, while the list as a
            // whole must differ from the start order.
            Assert.Equal("0", first[0]);
            Assert.Equal("4", first[4]);
            Assert.NotEqual(new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11" }, first);
        }

        /// <summary>
        /// Builds 12 items whose second column holds the start index and shuffles them. It checks
        /// that the first column now numbers the rows 1 to 12 in the new order, then returns the
        /// second column.
        /// </summary>
        private static string[] Shuffle(int seed)
        {
            ListView listView = new ListView();
            for (int i = 0; i < 12; i++)
            {
                listView.Items.Add(new ListViewItem(new[] { "", i.ToString() }));
            }
            // The ListView is passed by ref, so the loop below reads whatever list the variable
            // holds afterwards.
            OrderClass.OrderListViewAtRandom(seed, 0, ref listView);
            string[] order = new string[12];
            for (int i = 0; i < 12; i++)
            {
                Assert.Equal((i + 1).ToString(), listView.Items[i].SubItems[0].Text);
                order[i] = listView.Items[i].SubItems[1].Text;
            }
            return order;
        }
    }
}
