/*
 * Carries the course type of a result; Serialize appends it to the output file name.
 */
using System.Runtime.Serialization;

namespace AnalysisResultOutputOperation.XML
{
	[DataContract()]
	public class OutputInformation
	{
		private CourseContainer.CourseTypes courseType;
		[DataMember()]
		public CourseContainer.CourseTypes CourseType { get { return courseType; } set { courseType = value; } }
	}
}
