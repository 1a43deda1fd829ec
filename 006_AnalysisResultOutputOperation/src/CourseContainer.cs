/*
 * Turns a course string into CourseTypes: "A", "B" and "C" map to their members, and any other
 * string, null included, leaves the default None.
 */
namespace AnalysisResultOutputOperation
{
	public class CourseContainer
	{
		public CourseContainer() { }

		public CourseContainer(string courseString)
		{
			SetVariables(courseString);
		}

		private void SetVariables(string courseString)
		{
			if (courseString == "")
			{
				course = CourseTypes.None;
			}
			else if (courseString == "A")
			{
				course = CourseTypes.A;
			}
			else if (courseString == "B")
			{
				course = CourseTypes.B;
			}
			else if (courseString == "C")
			{
				course = CourseTypes.C;
			}
		}

		public enum CourseTypes
		{
			/// <summary>
			/// Being first, None is the enum's zero value and so the field's default.
			/// </summary>
			None,
			A,
			B,
			C,
		}

		private CourseTypes course;
		public CourseTypes CourseType { get { return course; } set { course = value; } }
	}
}
