/*
 * Holds the details of one race win as plain settable properties, with no validation, parsing or
 * behaviour of its own; callers fill it in field by field and read it back.
 */
using System;
namespace Caldavio.Code
{
	
	public class RecentBigPrizeWinInformationClass
	{
		/// <summary>
		/// Starts as default(DateTime), that is DateTime.MinValue, until a caller sets it, so an
		/// unset record can only be recognised by comparing against that value.
		/// </summary>
		private System.DateTime raceDate = new System.DateTime();
		/// <summary>
		/// Stays null until assigned, so readers must check it before using its members.
		/// </summary>
		private RaceLocationClass raceLocation = null;
		private int raceTime = 0;
		private int raceDay = 0;
		private int raceNumber = 0;
		/// <summary>
		/// The string fields start as null rather than empty, so an unset value reads back as null.
		/// </summary>
		private string raceTitle = null;
		private string raceTitleAbbreviation10 = null;
		private string raceTitleAbbreviation6 = null;
		private string raceTitleAbbreviation3 = null;
		private string gradeCode = null;
		/// <summary>
		/// Plain int with no range check; a zero here can mean either never set or set to zero, and
		/// the class cannot tell the two apart.
		/// </summary>
		private int startedHorseCount = 0;
		private string pedigreeRegistryNumber = null;
		private string horseName = null;
		
		public RecentBigPrizeWinInformationClass()
		{
		}
		
		public System.DateTime RaceDate
		{
			get
			{
				return raceDate;
			}
			set
			{
				raceDate = value;
			}
		}

		public RaceLocationClass RaceLocation
		{
			get
			{
				return raceLocation;
			}
			set
			{
				raceLocation = value;
			}
		}

		public int RaceTime
		{
			get
			{
				return raceTime;
			}
			set
			{
				raceTime = value;
			}
		}

		public int RaceDay
		{
			get
			{
				return raceDay;
			}
			set
			{
				raceDay = value;
			}
		}

		public int RaceNumber
		{
			get
			{
				return raceNumber;
			}
			set
			{
				raceNumber = value;
			}
		}

		public string RaceTitle
		{
			get
			{
				return raceTitle;
			}
			set
			{
				raceTitle = value;
			}
		}

		public string RaceTitleAbbreviation10
		{
			get
			{
				return raceTitleAbbreviation10;
			}
			set
			{
				raceTitleAbbreviation10 = value;
			}
		}

		public string RaceTitleAbbreviation6
		{
			get
			{
				return raceTitleAbbreviation6;
			}
			set
			{
				raceTitleAbbreviation6 = value;
			}
		}

		public string RaceTitleAbbreviation3
		{
			get
			{
				return raceTitleAbbreviation3;
			}
			set
			{
				raceTitleAbbreviation3 = value;
			}
		}

		public string GradeCode
		{
			get
			{
				return gradeCode;
			}
			set
			{
				gradeCode = value;
			}
		}

		public int StartedHorseCount
		{
			get
			{
				return startedHorseCount;
			}
			set
			{
				startedHorseCount = value;
			}
		}

		public string PedigreeRegistryNumber
		{
			get
			{
				return pedigreeRegistryNumber;
			}
			set
			{
				pedigreeRegistryNumber = value;
			}
		}

		public string HorseName
		{
			get
			{
				return horseName;
			}
			set
			{
				horseName = value;
			}
		}
	}
}
