/*
 * Turns a numeric race-condition code into its display name at construction and keeps both. The
 * int constructor stores the code and then calls SetRaceConditionName, which either fills the name
 * or throws RaceConditionIntInvalidException, so an unknown code produces no instance. After
 * construction the two properties are independent, and setting RaceConditionInt does not recompute
 * the name.
 */
using JVExceptions.Exception;

namespace Caldavio.Code
{
    /// <summary>
    /// 賞金条件を扱うクラスです。
    /// </summary>
    public class RaceConditionClass
    {
        /// <summary>
         /// Kamuiで発生した例外のクラスです。
         /// </summary>
        public class Exceptions
        {
            /// <summary>
            /// ここで発生した例外の通常の親です。
            /// </summary>
            public class RaceConditionExceptions : ExceptionClass
            {
                public RaceConditionExceptions()
                {
                }

                public RaceConditionExceptions(string message)
                    : base(message)
                {
                }
            }

            /// <summary>
            /// ここで発生した賞金条件intを表す値が不正な場合の例外です。
            /// </summary>
            public class RaceConditionIntInvalidException : RaceConditionExceptions
            {
                /// <summary>
                /// Default text used by the exception's parameterless constructor.
                /// </summary>
                public const string MESSAGE = "指定されたraceConditionIntが不正です。";

                public RaceConditionIntInvalidException()
                    : base(MESSAGE)
                {
                }

                public RaceConditionIntInvalidException(string message)
                    : base(message)
                {
                }
            }
        }


        private int raceConditionInt;
        private string raceConditionName;

        #region コンストラクタ
        public RaceConditionClass()
        {
        }

        public RaceConditionClass(int raceConditionInt)
        {
            this.raceConditionInt = raceConditionInt;
            SetRaceConditionName(raceConditionInt);
        }
        #endregion

        /// <summary>
        /// 賞金条件名を指定してこのクラスに登録するメソッドです。
        /// </summary>
        /// <param name="raceConditionInt"></param>
        private void SetRaceConditionName(int raceConditionInt)
        {
            // 未設定
            if (raceConditionInt == 0)
            {
                raceConditionName = "未設定";
            }

            // 100万円単位の条件
            else if ((raceConditionInt >= 1) && raceConditionInt <= 99)
            {
                // The code counts millions of yen, while the label uses units of 万 (10,000 yen),
                // hence the factor of 100. For example, 5 gives "500万円以下" and 99 gives "9900万円以下".
                int tempInt = raceConditionInt * 100;
                raceConditionName = tempInt.ToString() + "万円以下";
            }

            // 1億円以下
            else if (raceConditionInt == 100)
            {
                raceConditionName = "一億円以下";
            }
            else if (raceConditionInt == 701)
            {
                // Codes 701 to 703 and 999 name classes without a money limit. Codes between them,
                // such as 101 or 704, are rejected below.
                raceConditionName = "新馬";
            }
            else if (raceConditionInt == 702)
            {
                raceConditionName = "未出走";
            }
            else if (raceConditionInt == 703)
            {
                raceConditionName = "未勝利";
            }
            else if (raceConditionInt == 999)
            {
                raceConditionName = "オープン";
            }
            else
            {
                // Negative values and any code not matched above end here, and the message
                // includes the rejected number.
                throw new Exceptions.RaceConditionIntInvalidException("指定されたraceConditionIntが不正です。指定されたraceConditionInt：" +
                    raceConditionInt.ToString());
            }
        }
  
        public override string ToString()
        {
            // Null when the object was built with the parameterless constructor and the name was
            // never set.
            return this.raceConditionName;
        }
        
        /// <summary>
        /// 賞金条件を数値化したものを取得/設定します。
        /// </summary>
        public int RaceConditionInt
        {
            get { return this.raceConditionInt; }
            set { this.raceConditionInt = value; }
        }

        /// <summary>
        /// 賞金条件の名前を取得/設定します。
        /// </summary>
        public string RaceConditionName
        {
            get { return this.raceConditionName; }
            set { this.raceConditionName = value; }
        }
    }
}
