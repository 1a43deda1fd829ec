/*
 * Stores each AnalysisResult as an indented UTF-8 XML file in a fixed folder under the user's
 * application data, and loads it back. The name is built from the race key and course type, so
 * Serialize and the keyed Deserialize reach the same file for the same six values. Serialize
 * creates the folder when needed and overwrites any file already there.
 */
using JVLinkOperation;
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.IO;

namespace AnalysisResultOutputOperation.XML
{
	public class SerializeOperation
	{
		public static readonly string FOLDER_NAME = Path.Combine("WinninG1", "data", "XML");
		/// <summary>
		/// Resolved once per process from the current user's ApplicationData folder.
		/// </summary>
		public static readonly string FOLDER_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), FOLDER_NAME);

		/// <summary>
		/// Example: race time 3, day 8, race 11 and course A give a name ending
		/// "_03回_08日_11R_A.xml"; the date is written as year, month and day with literal
		/// separators, and course None gives "None".
		/// </summary>
		public static string ConstructFileName(DateTime raceDate, RaceLocationContainer.EnumerationRaceLocation raceLocation, int raceTime, int raceDay, int raceNumber, CourseContainer.CourseTypes course)
		{
			return string.Format(
				"AR_{0:yyyy年MM月dd日}_{1}_{2:00}回_{3:00}日_{4:00}R_{5}.xml",
				raceDate,
				RaceLocationContainer.ConvertToJapanease(raceLocation),
				raceTime,
				raceDay,
				raceNumber,
				course.ToString()
			);
		}

		public static string ConstructFilePath(DateTime raceDate, RaceLocationContainer.EnumerationRaceLocation raceLocation, int raceTime, int raceDay, int raceNumber, CourseContainer.CourseTypes course)
		{
			return Path.Combine(FOLDER_PATH, ConstructFileName(raceDate, raceLocation, raceTime, raceDay, raceNumber, course));
		}

		/// <summary>
		/// FileNotFoundException derives from SerializeExceptions, so catching the base type also
		/// catches it.
		/// </summary>
		public class Exceptions
		{
			public class SerializeExceptions : Exception
			{
				public SerializeExceptions() : base()
				{

				}

				public SerializeExceptions(string message) : base(message)
				{

				}
			}

			public class FileNotFoundException : SerializeExceptions
			{
				public FileNotFoundException() : base()
				{

				}

				public FileNotFoundException(string message) : base(message)
				{

				}
			}
		}

		public static void Serialize(AnalysisResult analysisResult)
		{
			// The folder must exist before FileStream can create a file in it.
			if (!Directory.Exists(FOLDER_PATH))
			{
				Directory.CreateDirectory(FOLDER_PATH);
			}

			// RaceInformation and OutputInformation must both be set, or building the path throws
			// NullReferenceException.
			string filePath = ConstructFilePath(
					analysisResult.RaceInformation.RaceDate,
					analysisResult.RaceInformation.RaceLocation,
					analysisResult.RaceInformation.RaceTime,
					analysisResult.RaceInformation.RaceDay,
					analysisResult.RaceInformation.RaceNumber,
					analysisResult.OutputInformation.CourseType
				);
			DataContractSerializer serializer = new DataContractSerializer(typeof(AnalysisResult));
			// FileMode.Create replaces an existing file for the same key, so the latest result
			// wins.
			using (FileStream stream = new FileStream(filePath, FileMode.Create))
			{
				try
				{
					using (XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8))
					{
						writer.Formatting = System.Xml.Formatting.Indented;
						try
						{
							serializer.WriteObject(writer, analysisResult);
						}
						finally
						{
							writer.Close();
						}
					}
				}
				finally
				{
					stream.Close();
				}
			}
		}

		/// <summary>
		/// Builds the same path as Serialize, so it reads back the file written for this key.
		/// </summary>
		public static AnalysisResult Deserialize(DateTime raceDate, RaceLocationContainer.EnumerationRaceLocation raceLocation, int raceTime, int raceDay, int raceNumber, CourseContainer.CourseTypes course)
		{
			return Deserialize(ConstructFilePath(raceDate, raceLocation, raceTime, raceDay, raceNumber, course));
		}

		/// <summary>
		/// A missing file makes FileMode.Open throw System.IO.FileNotFoundException; XML whose root
		/// does not match the AnalysisResult contract makes ReadObject throw
		/// SerializationException.
		/// </summary>
		public static AnalysisResult Deserialize(string analysisResultOutputFilePath)
		{
			AnalysisResult analysisResult = null;
			DataContractSerializer serializer = new DataContractSerializer(typeof(AnalysisResult));
			// The file is opened for reading only, so a read-only file loads; the default sharing
			// lets other readers in but not writers while the file is read.
			using (FileStream stream = new FileStream(analysisResultOutputFilePath, FileMode.Open, FileAccess.Read))
			{
				try
				{
					analysisResult = (AnalysisResult)serializer.ReadObject(stream);
				}
				finally
				{
					stream.Close();
				}
			}
			return analysisResult;
		}
	}
}
