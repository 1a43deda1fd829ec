/*
 * Represents three horse numbers, built from a hyphenated string such as "3-9-14" or from three
 * ints. Both constructors pass through AssignValues, which rejects any number outside 1 to 18 and,
 * when isSorted is true, sorts the three ascending before storing them. The string properties
 * render the stored order with hyphens, commas or as two-digit fields with no separator. There is
 * no classification, so every combination has the same range, and no member changes the numbers
 * after construction.
 */
using System;

namespace Caldavio.Code.NumberCombination
{
    /// <summary>
    /// 3数の組クラス
    /// </summary>
    public class NumberCombination3Class : INumberCombination
    {
        /// <summary>
        /// 区切り文字
        /// </summary>
        public const string SEPARATOR = "-";
        /// <summary>
        /// 区切り文字（カンマ）
        /// </summary>
        public const string COMMA_SEPARATOR = ",";

        /// <summary>
        /// 1つ目の番号
        /// </summary>
        private int firstNumber;
        /// <summary>
        /// 2つ目の番号
        /// </summary>
        private int secondNumber;
        /// <summary>
        /// 3つ目の番号
        /// </summary>
        private int thirdNumber;
        /// <summary>
        /// 昇順にソートされているかどうか
        /// </summary>
        private bool isSorted;

        /// <summary>
        /// Leaves all numbers at 0 and isSorted false without any range check, so ToString returns
        /// "0-0-0".
        /// </summary>
        public NumberCombination3Class()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="numberCombination">番号の組</param>
        /// <param name="isSorted">昇順にソートされているかどうか</param>
        public NumberCombination3Class(string numberCombination, bool isSorted)
        {
            //全角スペースを置換
            numberCombination = numberCombination.Replace("　", "");
            //半角スペースを置換
            numberCombination = numberCombination.Replace(" ", "");

            // Splitting on every hyphen must yield exactly three parts: "1-2-3-4" gives four and
            // is rejected below, while "1--2" gives three with an empty middle part that
            // Convert.ToInt32 turns into FormatException.
            string[] convertString = numberCombination.Split(new char[] { '-' });

            if (convertString.Length != 3)
            {
                throw new Exceptions.NumberStringLengthInvalidException("NumberCombination3Classインスタンス作成時に無効な長さのstring型のnumberCombinationを受け取りました。受け取ったnumberCombination：" + numberCombination);
            }

            // Parsing failures surface as FormatException or OverflowException; the range check
            // comes afterwards in AssignValues.
            int firstNumber = Convert.ToInt32(convertString[0]);
            int secondNumber = Convert.ToInt32(convertString[1]);
            int thirdNumber = Convert.ToInt32(convertString[2]);

            this.AssignValues(firstNumber, secondNumber, thirdNumber, isSorted);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="firstNumber">1つ目の番号</param>
        /// <param name="secondNumber">2つ目の番号</param>
        /// <param name="thirdNumber">3つ目の番号</param>
        /// <param name="isSorted">昇順にソートされているかどうか</param>
        public NumberCombination3Class(int firstNumber, int secondNumber, int thirdNumber, bool isSorted)
        {
            // Goes straight to AssignValues, so ints get the same checks and sorting as parsed
            // strings.
            this.AssignValues(firstNumber, secondNumber, thirdNumber, isSorted);
        }

        /// <summary>
        /// 値を代入する
        /// </summary>
        /// <param name="firstNumber">1つ目の番号</param>
        /// <param name="secondNumber">2つ目の番号</param>
        /// <param name="thirdNumber">3つ目の番号</param>
        /// <param name="isSorted">昇順にソートされているかどうか</param>
        private void AssignValues(int firstNumber, int secondNumber, int thirdNumber, bool isSorted)
        {
            // Each out-of-range number adds its own sentence, so 0, 5 and 19 produce one exception
            // naming both 0 and 19.
            string exceptionMessage = "";
            if (firstNumber < 1 || firstNumber > 18)
            {
                exceptionMessage += string.Format("firstNumber({0})が不正です。", firstNumber.ToString());
            }
            if (secondNumber < 1 || secondNumber > 18)
            {
                exceptionMessage += string.Format("secondNumber({0})が不正です。", secondNumber.ToString());
            }
            if (thirdNumber < 1 || thirdNumber > 18)
            {
                exceptionMessage += string.Format("thirdNumber({0})が不正です。", thirdNumber.ToString());
            }

            if (exceptionMessage.Length != 0)
            {
                throw new Exceptions.NumberInvalidException(exceptionMessage);
            }

            // The numbers are copied into an array so Array.Sort can order them; for example 9, 3,
            // 14 with isSorted true are stored as 3, 9, 14. Duplicates are not rejected, so 5, 5,
            // 7 is accepted.
            int[] convertArray = new int[3] { firstNumber, secondNumber, thirdNumber };

            this.isSorted = isSorted;
            if (isSorted == true)
            {
                //昇順に並び変えをする
                Array.Sort(convertArray);
            }

            this.firstNumber = convertArray[0];
            this.secondNumber = convertArray[1];
            this.thirdNumber = convertArray[2];

        }

        /// <summary>
        /// 文字列を得る
        /// </summary>
        /// <returns></returns>
        public override System.String ToString()
        {
            // Returns the hyphen form, which the string constructor can parse back.
            return this.NumberCombinationString;
        }

        /// <summary>
        /// 昇順にソートされているかどうか
        /// </summary>
        public bool IsSorted
        {
            get { return this.isSorted; }
        }
        /// <summary>
        /// 区切り文字を含まない番号の組
        /// </summary>
        public string NumberCombinationStringWithoutSeparator
        {
            get
            {
                // Each number is padded to two digits, so 3, 9 and 14 give "030914", six
                // characters for any valid combination.
                return this.firstNumber.ToString("00") + this.secondNumber.ToString("00") + this.thirdNumber.ToString("00");
            }
        }
        /// <summary>
        /// 文字列
        /// </summary>
        public string NumberCombinationString
        {
            get
            {
                return string.Format("{0}{1}{2}{3}{4}", firstNumber.ToString(), SEPARATOR, secondNumber.ToString(), SEPARATOR, thirdNumber.ToString());
            }
        }
        /// <summary>
        /// 文字列(CommaSeparator)
        /// </summary>
        public string NumberCombinationStringWithCommaSeparator
        {
            get
            {
                // Comma form, e.g. "3,9,14"; the string constructor splits only on hyphens and
                // cannot read it.
                return string.Format("{0}{1}{2}{3}{4}", firstNumber.ToString(), COMMA_SEPARATOR, secondNumber.ToString(), COMMA_SEPARATOR, thirdNumber.ToString());
            }
        }
        /// <summary>
        /// 1つ目の番号
        /// </summary>
        public int FirstNumber
        {
            get { return this.firstNumber; }
        }
        /// <summary>
        /// 2つ目の番号
        /// </summary>
        public int SecondNumber
        {
            get { return this.secondNumber; }
        }
        /// <summary>
        /// 3つ目の番号
        /// </summary>
        public int ThirdNumber
        {
            get { return this.thirdNumber; }
        }

        /// <summary>
        /// AssignValues throws NumberInvalidException for out-of-range numbers and the string
        /// constructor throws NumberStringLengthInvalidException when the split does not give three
        /// parts; these are separate types from the same-named ones nested in
        /// NumberCombination2Class.
        /// </summary>
        public class Exceptions
        {
            public class NumberCombinationExceptions : JVExceptions.Exception.ExceptionClass
            {
                public NumberCombinationExceptions()
                    : base()
                {

                }

                public NumberCombinationExceptions(string message)
                    : base(message)
                {

                }
            }

            public class NumberInvalidException : NumberCombinationExceptions
            {
                public const string MESSAGE = "枠番あるいは馬番が不正です。";

                public NumberInvalidException()
                    : base(MESSAGE)
                {

                }

                public NumberInvalidException(string message)
                    : base(message)
                {

                }
            }

            public class NumberStringLengthInvalidException : NumberCombinationExceptions
            {
                public const string MESSAGE = "枠番あるいは馬番の長さが不正です。";

                public NumberStringLengthInvalidException()
                    : base(MESSAGE)
                {

                }

                public NumberStringLengthInvalidException(string message)
                    : base(message)
                {

                }
            }
        }
    }
}
