/*
 * Turns a numeric track code into a Japanese track-layout name and keeps both. The int constructor
 * stores the code and calls SetTrackName. Its switch covers 0, 10 to 29 for flat layouts and 51 to
 * 59 for obstacle layouts, and throws TrackCodeIntInvalidException for any other code. After
 * construction the two properties are independent, so setting one does not update the other.
 */
using System;


namespace JVLinkOperation
{
    /// <summary>
    /// 馬場の入物です。
    /// </summary>
	public class TrackContainer
	{
		//--------------------------------------------------
		//メンバ変数
		//--------------------------------------------------
		private int trackCodeInt;
		private string trackName;

		//--------------------------------------------------
		//コンストラクタ
		//--------------------------------------------------
        /// <summary>
        /// TrackContainerクラスのインスタンスを初期化します。
        /// </summary>
		public TrackContainer()
		{

		}

        /// <summary>
        /// TrackContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="trackCodeInt">馬場コード</param>
		public TrackContainer(int trackCodeInt)
		{
			// The code is stored before the lookup, but if SetTrackName throws, the constructor
			// fails and no instance is returned.
			this.trackCodeInt = trackCodeInt;
			this.SetTrackName(trackCodeInt);
		}

		//--------------------------------------------------
		//メソッド
		//--------------------------------------------------
        /// <summary>
        /// 馬場コードより馬場名称を設定します。
        /// </summary>
        /// <param name="trackCodeInt">馬場コード</param>
		private void SetTrackName(int trackCodeInt)
		{
            // Example: 24 gives "ダート・右", while 30 and 50 fall outside both covered ranges and
            // reach the default branch.
            switch (trackCodeInt)
            {
                //平地
                case 0: this.trackName = "未設定"; break;
                case 10: this.trackName = "芝・直"; break;
                case 11: this.trackName = "芝・左"; break;
                case 12: this.trackName = "芝・左外"; break;
                case 13: this.trackName = "芝・左内→外"; break;
                case 14: this.trackName = "芝・左外→内"; break;
                case 15: this.trackName = "芝・左内２周"; break;
                case 16: this.trackName = "芝・左外２周"; break;
                case 17: this.trackName = "芝・右"; break;
                case 18: this.trackName = "芝・右外"; break;
                case 19: this.trackName = "芝・右内→外"; break;
                case 20: this.trackName = "芝・右外→内"; break;
                case 21: this.trackName = "芝・右内２周"; break;
                case 22: this.trackName = "芝・右外２周"; break;
                case 23: this.trackName = "ダート・左"; break;
                case 24: this.trackName = "ダート・右"; break;
                case 25: this.trackName = "ダート・左内"; break;
                case 26: this.trackName = "ダート・右外"; break;
                case 27: this.trackName = "サンド・左"; break;
                case 28: this.trackName = "サンド・右"; break;
                case 29: this.trackName = "サンド・直"; break;
                //障害
                case 51: this.trackName = "芝・襷"; break;
                case 52: this.trackName = "芝→ダート"; break;
                // Obstacle code 53 gives the same name as flat code 11, so the name alone cannot
                // tell them apart; TrackCodeInt can.
                case 53: this.trackName = "芝・左"; break;
                case 54: this.trackName = "芝"; break;
                case 55: this.trackName = "芝・外"; break;
                case 56: this.trackName = "芝・外→内"; break;
                case 57: this.trackName = "芝・内→外"; break;
                case 58: this.trackName = "芝・内２周"; break;
                case 59: this.trackName = "芝・外２周"; break;
                default:
					// The message includes the rejected code, for example "30", instead of the
					// class's MESSAGE constant.
					throw new TrackContainer.Exceptions.TrackCodeIntInvalidException("指定されたtrackCodeIntが不正です。指定されたtrackCodeInt：" + trackCodeInt.ToString());
            }
		}

        /// <summary>
        /// オブジェクトの文字列表現を返します。
        /// </summary>
		public override string ToString()
		{
			// Returns null for an instance made with the parameterless constructor, since no name
			// is set there.
			return(this.trackName);
		}

		//--------------------------------------------------
		//プロパティ
		//--------------------------------------------------
        /// <summary>
        /// 馬場名称を取得または設定します。
        /// </summary>
		public string TrackName
		{
			get
			{
				return(this.trackName);
			}
			set
			{
				this.trackName = value;
			}
		}

        /// <summary>
        /// 馬場コードを取得または設定します。
        /// </summary>
		public int TrackCodeInt
		{
			get
			{
				return(this.trackCodeInt);
			}
			set
			{
				// Assigning a code here leaves TrackName unchanged; SetTrackName is private and
				// only the int constructor calls it.
				this.trackCodeInt = value;
			}
		}

		//--------------------------------------------------
		//例外クラス
		//--------------------------------------------------
		public class Exceptions
		{
			/// <summary>
			/// Exceptions holds no data and only groups the nested exception types.
			/// </summary>
			public Exceptions()
			{
			}

			/// <summary>
			/// TrackContainerクラスのExceptions基底クラスです。
			/// </summary>
			public class TrackExceptions : System.Exception
			{
				/// <summary>
				/// TrackCodeIntInvalidException derives from this base, so catching TrackExceptions
				/// also catches an invalid code.
				/// </summary>
				public TrackExceptions()
				{
				}

				public TrackExceptions(string message) : base(message)
				{
				}
			}

			/// <summary>
			/// 指定されたtrackCodeIntが不正です。
			/// </summary>
			public class TrackCodeIntInvalidException : Exceptions.TrackExceptions
			{
				public const string MESSAGE = "指定されたtrackCodeIntが不正です。";
			
				public TrackCodeIntInvalidException() : base(MESSAGE)
				{
				}

				public TrackCodeIntInvalidException(string message) : base(message)
				{
				}
			}
		}
	}
}
