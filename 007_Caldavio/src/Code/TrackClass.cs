/*
 * Turns a numeric track code into a display name once, at construction, and keeps the code and the
 * name as independent settable properties. SetTrackName is a fixed lookup: 0, 10 to 29 and 51 to
 * 59 each map to a label, and any other code throws TrackCodeIntInvalidException, so construction
 * fails for that code.
 */
using System;

namespace Caldavio.Code
{

	public class TrackClass
	{
		public class Exceptions
		{
			public class TrackExceptions : JVExceptions.Exception.ExceptionClass
			{
				public TrackExceptions()
				{
				}

				public TrackExceptions(string message)
					: base(message)
				{
				}
			}
			public class TrackCodeIntInvalidException : TrackExceptions
			{
				public const string MESSAGE = "指定されたtrackCodeIntが不正です。";

				public TrackCodeIntInvalidException()
					: base(MESSAGE)
				{
				}

				public TrackCodeIntInvalidException(string message)
					: base(message)
				{
				}
			}
		}
		
		private int trackCodeInt = 0;
		/// <summary>
		/// Null after the default constructor, so ToString then returns null.
		/// </summary>
		private string trackName = null;

#region Constructors
		public TrackClass()
		{
		}

		public TrackClass(int trackCodeInt)
		{
			// The code is stored before it is validated, but if SetTrackName throws, the
			// constructor fails and no object is returned.
			this.trackCodeInt = trackCodeInt;

			SetTrackName(trackCodeInt);
		}
#endregion Constructors

#region PrivateMethods
		/// <summary>
		/// コードに応じてトラック名を指定します
		/// </summary>
		/// <param name="trackCodeInt">コード</param>
		private void SetTrackName(int trackCodeInt)
		{
			// For example, 23 sets the label ダート・左, while 30 falls through every branch and
			// throws. Codes 11 and 53 both produce the same label, so the name alone does not
			// identify the code.
			if (trackCodeInt == 0)
			{
				trackName = "未設定";
			}
			else if (trackCodeInt == 10)
			{
				trackName = "芝・直";
			}
			else if (trackCodeInt == 11)
			{
				trackName = "芝・左";
			}
			else if (trackCodeInt == 12)
			{
				trackName = "芝・左外";
			}
			else if (trackCodeInt == 13)
			{
				trackName = "芝・左内→外";
			}
			else if (trackCodeInt == 14)
			{
				trackName = "芝・左外→内";
			}
			else if (trackCodeInt == 15)
			{
				trackName = "芝・左内２周";
			}
			else if (trackCodeInt == 16)
			{
				trackName = "芝・左外２周";
			}
			else if (trackCodeInt == 17)
			{
				trackName = "芝・右";
			}
			else if (trackCodeInt == 18)
			{
				trackName = "芝・右外";
			}
			else if (trackCodeInt == 19)
			{
				trackName = "芝・右内→外";
			}
			else if (trackCodeInt == 20)
			{
				trackName = "芝・右外→内";
			}
			else if (trackCodeInt == 21)
			{
				trackName = "芝・右内２周";
			}
			else if (trackCodeInt == 22)
			{
				trackName = "芝・右外２周";
			}
			else if (trackCodeInt == 23)
			{
				trackName = "ダート・左";
			}
			else if (trackCodeInt == 24)
			{
				trackName = "ダート・右";
			}
			else if (trackCodeInt == 25)
			{
				trackName = "ダート・左内";
			}
			else if (trackCodeInt == 26)
			{
				trackName = "ダート・右外";
			}
			else if (trackCodeInt == 27)
			{
				trackName = "サンド・左";
			}
			else if (trackCodeInt == 28)
			{
				trackName = "サンド・右";
			}
			else if (trackCodeInt == 29)
			{
				trackName = "サンド・直";
			}
			else if (trackCodeInt == 51)
			{
				trackName = "芝・襷";
			}
			else if (trackCodeInt == 52)
			{
				trackName = "芝→ダート";
			}
			else if (trackCodeInt == 53)
			{
				trackName = "芝・左";
			}
			else if (trackCodeInt == 54)
			{
				trackName = "芝";
			}
			else if (trackCodeInt == 55)
			{
				trackName = "芝・外";
			}
			else if (trackCodeInt == 56)
			{
				trackName = "芝・外→内";
			}
			else if (trackCodeInt == 57)
			{
				trackName = "芝・内→外";
			}
			else if (trackCodeInt == 58)
			{
				trackName = "芝・内２周";
			}
			else if (trackCodeInt == 59)
			{
				trackName = "芝・外２周";
			}
			else
			{
				// Codes 1 to 9, 30 to 50, anything above 59 and all negatives end up here, and the
				// message includes the rejected code.
				throw new TrackClass.Exceptions.TrackCodeIntInvalidException("指定されたtrackCodeIntが不正です。" + "指定されたtrackCodeInt：" + trackCodeInt.ToString());
			}
		}
#endregion PrivateMethods

#region PublicMethods
		/// <summary>
		/// トラック名を文字列に変換して返します
		/// </summary>
		/// <returns>
		/// トラック名(文字列)
		/// </returns>
		public override string ToString()
		{
			return trackName;
		}
#endregion PublicMethods

#region Properties
		public string TrackName
		{
			get
			{
				return trackName;
			}
			// Accepts any string, with no check against the code table.
			set
			{
				trackName = value;
			}
		}
		
		public int TrackCodeInt
		{
			get
			{
				return trackCodeInt;
			}
			// Assigning a new code does not re-run SetTrackName or validate it, so TrackName keeps
			// the label of the old code.
			set
			{
				trackCodeInt = value;
			}
		}
#endregion Properties
	}
}
