/*
 * Describes the race an analysis belongs to. RaceDate, RaceLocation, RaceTime, RaceDay and
 * RaceNumber, with the course type from OutputInformation, make up the XML file name, so two
 * results sharing all six values go to the same file.
 */
using JVLinkOperation;
using System;
using System.Runtime.Serialization;

namespace AnalysisResultOutputOperation.XML
{
	public class RaceInformation
	{
		private DateTime raceDate;
		[DataMember()]
		public DateTime RaceDate { get { return raceDate; } set { raceDate = value; } }

		/// <summary>
		/// Passed through RaceLocationContainer.ConvertToJapanease to form the second part of the
		/// file name.
		/// </summary>
		private RaceLocationContainer.EnumerationRaceLocation raceLocation;
		public RaceLocationContainer.EnumerationRaceLocation RaceLocation { get { return raceLocation; } set { raceLocation = value; } }

		/// <summary>
		/// Written zero-padded to two digits in the file name, so 3 becomes "03".
		/// </summary>
		private int raceTime;
		[DataMember()]
		public int RaceTime { get { return raceTime; } set { raceTime = value; } }

		private int raceDay;
		[DataMember()]
		public int RaceDay { get { return raceDay; } set { raceDay = value; } }

		/// <summary>
		/// Rendered as two digits before "R" in the file name.
		/// </summary>
		private int raceNumber;
		[DataMember()]
		public int RaceNumber { get { return raceNumber; } set { raceNumber = value; } }

		private DateTime postTime;
		[DataMember()]
		public DateTime PostTime { get { return postTime; } set { postTime = value; } }

		private string title;
		[DataMember()]
		public string Title { get { return title; } set { title = value; } }

		private string condition;
		[DataMember()]
		public string Condition { get { return condition; } set { condition = value; } }

		private int distance;
		[DataMember()]
		public int Distance { get { return distance; } set { distance = value; } }

		private string course;
		[DataMember()]
		public string Course { get { return course; } set { course = value; } }

		private int horseCount;
		[DataMember()]
		public int HorseCount { get { return horseCount; } set { horseCount = value; } }
	}
}
