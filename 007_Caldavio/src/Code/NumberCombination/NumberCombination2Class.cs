/*
 * Represents an ordered or unordered pair of bracket or horse numbers, built either from a string
 * such as "3-12" or from two ints. Both constructors funnel into AssignValues, which checks the
 * range the classification allows, 1 to 8 for BracketQuinella and 1 to 18 otherwise, then stores
 * the pair, swapped into ascending order when isSorted is true. The string properties render the
 * stored pair with a hyphen, a comma or no separator, padding to two digits only in the
 * unseparated form of horse numbers. No member changes the numbers after construction.
 */
using System;

namespace Caldavio.Code.NumberCombination
{
    /// <summary>
    /// 2数の組クラス
    /// </summary>
    public class NumberCombination2Class : INumberCombination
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
        private int lastNumber;
        /// <summary>
        /// 番号の組の分類
        /// </summary>
        private EnumerationTicketClassification ticketClassificationEnumeration;
        /// <summary>
        /// 昇順にソートされているかどうか
        /// </summary>
        private bool isSorted;

        /// <summary>
        /// Leaves both numbers at 0, the classification at Quinella and isSorted false without any
        /// range check, so ToString returns "0-0".
        /// </summary>
        public NumberCombination2Class()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="numberCombination">番号の組</param>
        /// <param name="ticketClassificationEnumeration">番号の組の分類</param>
        /// <param name="isSorted">昇順にソートされているかどうか</param>
        public NumberCombination2Class(string numberCombination, EnumerationTicketClassification ticketClassificationEnumeration, bool isSorted)
        {
            // AssignValues validates against the classification but does not store it, so the
            // field has to be set here.
            this.ticketClassificationEnumeration = ticketClassificationEnumeration;

            //全角スペースを置換
            numberCombination = numberCombination.Replace("　", "");
            //半角スペースを置換
            numberCombination = numberCombination.Replace(" ", "");

            string firstString;
            string lastString;

            // Only the first hyphen splits the string: "3-12" gives "3" and "12", while "1-2-3"
            // leaves "2-3" as the second part, which Convert.ToInt32 rejects with FormatException;
            // an empty part, as in "-5", fails the same way.
            int splitCharLocation = numberCombination.IndexOf(SEPARATOR);
            if (splitCharLocation != -1)
            {
                firstString = numberCombination.Substring(0, splitCharLocation);
                lastString = numberCombination.Substring(splitCharLocation + 1);
            }
            else
            {
                // A string with no hyphen at all is reported with
                // NumberStringLengthInvalidException, whatever its length.
                throw new Exceptions.NumberStringLengthInvalidException("NumberCombinationClassインスタンス作成時に無効な長さのstring型のnumberCombinationを受け取りました。受け取ったnumberCombination：" + numberCombination);
            }

            // Parsing errors come out as FormatException or OverflowException rather than this
            // class's exceptions; the range check happens only afterwards in AssignValues.
            int firstNumber = Convert.ToInt32(firstString);
            int lastNumber = Convert.ToInt32(lastString);

            this.AssignValues(firstNumber, lastNumber, isSorted, ticketClassificationEnumeration);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="firstNumber">1つ目の番号</param>
        /// <param name="lastNumber">2つ目の番号</param>
        /// <param name="ticketClassificationEnumeration">番号の組の分類</param>
        /// <param name="isSorted">昇順にソートされているかどうか</param>
        public NumberCombination2Class(int firstNumber, int lastNumber, EnumerationTicketClassification ticketClassificationEnumeration, bool isSorted)
        {
            this.ticketClassificationEnumeration = ticketClassificationEnumeration;

            // Both constructors share AssignValues, so the int and string paths apply the same
            // range check and sorting.
            this.AssignValues(firstNumber, lastNumber, isSorted, ticketClassificationEnumeration);
        }

        /// <summary>
        /// 値を代入する
        /// </summary>
        /// <param name="firstNumber">1つ目の番号</param>
        /// <param name="lastNumber">2つ目の番号</param>
        /// <param name="isSorted">昇順にソートされているかどうか</param>
        /// <param name="ticketClassificationEnumeration">番号の組の分類</param>
        private void AssignValues(int firstNumber, int lastNumber, bool isSorted, EnumerationTicketClassification ticketClassificationEnumeration)
        {
            // Problems with both numbers are appended to one message so a single exception reports
            // each bad value; for example brackets 0 and 9 give two entries.
            string exceptionMessage = "";
            // Only BracketQuinella narrows the range to 1 to 8; every other classification,
            // Quinella included, allows 1 to 18.
            if (ticketClassificationEnumeration == EnumerationTicketClassification.BracketQuinella)
            {
                if (firstNumber < 1 || firstNumber > 8)
                {
                    exceptionMessage += string.Format("firstBracket({0})が不正です。", firstNumber.ToString());
                }
                if (lastNumber < 1 || lastNumber > 8)
                {
                    exceptionMessage += string.Format("lastBracket({0})が不正です。", lastNumber.ToString());
                }
            }
            else
            {
                if (firstNumber < 1 || firstNumber > 18)
                {
                    exceptionMessage += string.Format("firstBracket({0})が不正です。", firstNumber.ToString());
                }
                if (lastNumber < 1 || lastNumber > 18)
                {
                    exceptionMessage += string.Format("lastBracket({0})が不正です。", lastNumber.ToString());
                }
            }

            // The check runs before any number is stored, so an invalid pair never reaches the
            // fields.
            if (exceptionMessage.Length != 0)
            {
                throw new Exceptions.NumberInvalidException(exceptionMessage);
            }

            // With isSorted true the smaller number goes first, so 12 and 3 are stored as 3 and
            // 12; equal numbers such as 4 and 4 are accepted. With isSorted false the order passed
            // in is kept.
            this.isSorted = isSorted;
            if (isSorted == true)
            {
                //昇順に並び変えをする
                if (firstNumber > lastNumber)
                {
                    this.firstNumber = lastNumber;
                    this.lastNumber = firstNumber;
                }
                else
                {
                    this.firstNumber = firstNumber;
                    this.lastNumber = lastNumber;
                }
            }
            else
            {
                this.firstNumber = firstNumber;
                this.lastNumber = lastNumber;
            }
        }

        /// <summary>
        /// 文字列を得る
        /// </summary>
        /// <returns>番号の組のstring</returns>
        public override string ToString()
        {
            // Returns the hyphen form, which the string constructor can parse back into the same
            // pair.
            return this.NumberCombinationString;
        }

        /// <summary>
        /// 番号の分類
        /// </summary>
        public EnumerationTicketClassification TicketClassificationEnumeration
        {
            get { return this.ticketClassificationEnumeration; }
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
            // For an instance built by the parameterless constructor this gives "0000", since the
            // classification defaults to Quinella.
            get
            {
                // Horse numbers are padded to two digits each (1 and 13 give "0113", 11 and 3 give
                // "1103"), one-digit brackets are not (1 and 3 give "13").
                if (this.ticketClassificationEnumeration != EnumerationTicketClassification.BracketQuinella)
                    return firstNumber.ToString("00") + lastNumber.ToString("00");
                else
                    return firstNumber.ToString() + lastNumber.ToString();
            }
        }
        /// <summary>
        /// 文字列
        /// </summary>
        public string NumberCombinationString
        {
            // Numbers are written without padding, so 3 and 12 give "3-12".
            get { return string.Format("{0}{1}{2}", firstNumber.ToString(), SEPARATOR, lastNumber.ToString()); }
        }
        /// <summary>
        /// 文字列(CommaSeparator)
        /// </summary>
        public string NumberCombinationStringWithCommaSeparator
        {
            // Same as NumberCombinationString with a comma in place of the hyphen, e.g. "3,12";
            // the string constructor splits only on the hyphen, so it cannot read this form.
            get { return string.Format("{0}{1}{2}", firstNumber.ToString(), COMMA_SEPARATOR, lastNumber.ToString()); }
        }
        /// <summary>
        /// 1数目
        /// </summary>
        public int FirstNumber
        {
            get { return this.firstNumber; }
        }
        /// <summary>
        /// 2数目
        /// </summary>
        public int LastNumber
        {
            get { return lastNumber; }
        }

        /// <summary>
        /// NumberInvalidException comes from AssignValues for out-of-range numbers and
        /// NumberStringLengthInvalidException from the string constructor when no hyphen is found;
        /// both derive from NumberCombinationExceptions, so one catch can handle either.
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

        /// <summary>
        /// 番号の組の分類
        /// </summary>
        public enum EnumerationTicketClassification
        {
            /// <summary>
            /// 馬連、馬単
            /// </summary>
            Quinella = 0,
            /// <summary>
            /// 枠連、枠単
            /// </summary>
            BracketQuinella = 1
        }
    }
}
