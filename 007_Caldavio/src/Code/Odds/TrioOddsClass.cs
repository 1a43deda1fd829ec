/*
 * Holds one trio odds entry: a combination of three horse numbers kept in the given order, its
 * odds and its popularity ranking. Values come either as ready-made objects or from a fixed
 * 15-character record, which SetValues converts to Shift-JIS bytes and cuts with ExtractOperation
 * into the number, odds and ranking fields. The properties can replace any part afterwards.
 */
using System;
using System.Text;
using Caldavio.Code.NumberCombination;

namespace Caldavio.Code.Odds
{
    /// <summary>
    /// 三希のオッズ値と人気順位のデータを保持するクラス
    /// </summary>
    public class TrioOddsClass
    {
        /// <summary>
        /// dataの長さ
        /// </summary>
        private const int DATA_LENGTH = 15;

        /// <summary>
        /// 馬番
        /// </summary>
        private NumberCombination3Class numberCombination;
        /// <summary>
        /// オッズ
        /// </summary>
        private OddsClass odds;
        /// <summary>
        /// 人気
        /// </summary>
        private FavoriteRankingClass favoriteRanking;

        /// <summary>
        /// 初期化
        /// </summary>
        public TrioOddsClass()
        {

        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="numberCombination">番号の組</param>
        /// <param name="odds">オッズ</param>
        /// <param name="favoriteRanking">人気順位</param>
        public TrioOddsClass(NumberCombination3Class numberCombination, OddsClass odds, FavoriteRankingClass favoriteRanking)
        {
            this.numberCombination = numberCombination;
            this.odds = odds;
            this.favoriteRanking = favoriteRanking;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="data">オッズ情報の1レコード</param>
        public TrioOddsClass(string data)
        {
            SetValues(data);
        }

        /// <summary>
        /// 値をセットする
        /// </summary>
        /// <param name="data"></param>
        private void SetValues(string data)
        {
            // The length is counted in characters of data, before conversion to bytes; any other
            // length throws DataLengthNotMatchException.
            if (data.Length != DATA_LENGTH)
            {
                string exceptionMessage = string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}", DATA_LENGTH, data);
                throw new Exceptions.DataLengthNotMatchException(exceptionMessage);
            }

            // Starts as an empty combination, so an unreadable number field leaves 0-0-0 instead
            // of null.
            var numberCombination = new NumberCombination3Class();
            var byteData = Encoding.GetEncoding("Shift-JIS").GetBytes(data);
            var extract = new JVLinkOperation.Extract.ExtractOperation(byteData);
            // A number that fails to parse or falls outside 1 to 18 is swallowed here, leaving the
            // empty combination; isSorted false keeps the three numbers in the record's order.
            try
            {
                var firstNumber = Convert.ToInt32(extract.Extract(1, 2));
                var secondNumber = Convert.ToInt32(extract.Extract(3, 2));
                var thirdNumber = Convert.ToInt32(extract.Extract(5, 2));
                numberCombination = new NumberCombination3Class(firstNumber, secondNumber, thirdNumber, false);
            }
            catch { }

            // The odds and ranking fields are read whether or not the numbers parsed; (7, 6) and
            // (13, 3) follow the number fields at (1, 2), (3, 2) and (5, 2), together reaching the
            // 15 characters checked above.
            var odds = new OddsClass(extract.Extract(7, 6));
            var favoriteRanking = new FavoriteRankingClass(extract.Extract(13, 3));

            this.numberCombination = numberCombination;
            this.odds = odds;
            this.favoriteRanking = favoriteRanking;
        }

        /// <summary>
        /// 番号の組
        /// </summary>
        public NumberCombination3Class NumberCombination
        {
            get { return this.numberCombination; }
            set { this.numberCombination = value; }
        }

        /// <summary>
        /// オッズ
        /// </summary>
        public OddsClass Odds
        {
            get { return this.odds; }
            set { this.odds = value; }
        }

        /// <summary>
        /// 人気順位
        /// </summary>
        public FavoriteRankingClass FavoriteRanking
        {
            get { return this.favoriteRanking; }
            set { this.favoriteRanking = value; }
        }

        /// <summary>
        /// DataLengthNotMatchException is raised only by SetValues, when the record is not 15
        /// characters long.
        /// </summary>
        public class Exceptions
        {
            public class TrioOddsExceptions : JVExceptions.Exception.ExceptionClass
            {
                public TrioOddsExceptions()
                    : base()
                {

                }

                public TrioOddsExceptions(string message)
                    : base(message)
                {

                }
            }

            public class DataLengthNotMatchException : TrioOddsExceptions
            {
                public const string MESSAGE = "データ長が規定値と一致しません。";

                public DataLengthNotMatchException()
                    : base(MESSAGE)
                {

                }

                public DataLengthNotMatchException(string message)
                    : base(message)
                {

                }
            }
        }
    }
}
