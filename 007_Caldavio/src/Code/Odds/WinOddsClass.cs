/*
 * Holds one win odds entry: a horse number, its odds and its popularity ranking. The entry is
 * given either as those values or as a fixed 8-character record, which SetValues converts to
 * Shift-JIS bytes and cuts with ExtractOperation into the horse number, odds and ranking fields.
 * The properties allow each part to be replaced later.
 */
using System;
using System.Text;
using Caldavio.Code.NumberCombination;

namespace Caldavio.Code.Odds
{
    /// <summary>
    /// 単勝のオッズ値と人気順位のデータを保持するクラス
    /// </summary>
    public class WinOddsClass
    {
        /// <summary>
        /// dataの長さ
        /// </summary>
        private const int DATA_LENGTH = 8;

        /// <summary>
        /// 馬番
        /// </summary>
        private int horseNumber;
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
        public WinOddsClass()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="horseNumber">馬番</param>
        /// <param name="odds">オッズ</param>
        /// <param name="favoriteRanking">人気順位</param>
        public WinOddsClass(int horseNumber, OddsClass odds, FavoriteRankingClass favoriteRanking)
        {
            this.horseNumber = horseNumber;
            this.odds = odds;
            this.favoriteRanking = favoriteRanking;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="data">オッズ情報の1レコード</param>
        public WinOddsClass(string data)
        {
            SetValues(data);
        }

        /// <summary>
        /// 値をセットする
        /// </summary>
        /// <param name="data"></param>
        private void SetValues(string data)
        {
            // Length is checked on the characters of data before conversion; any record that is
            // not 8 long throws DataLengthNotMatchException.
            if (data.Length != DATA_LENGTH)
            {
                string exceptionMessage = string.Format("指定されたdataの長さが規定値{0}に一致しません。指定されたdata：{1}", DATA_LENGTH, data);
                throw new Exceptions.DataLengthNotMatchException(exceptionMessage);
            }

            // 0 is the fallback horse number: if the field does not parse, the catch below leaves
            // it in place and no exception escapes.
            var horseNumber = 0;
            var byteData = Encoding.GetEncoding("Shift-JIS").GetBytes(data);
            var extract = new JVLinkOperation.Extract.ExtractOperation(byteData);
            try
            {
                // Unlike the trio record, no range check applies here, so any parsable value, 0 or
                // 25 alike, is stored.
                horseNumber = Convert.ToInt32(extract.Extract(1, 2));
            }
            catch { }

            // Odds and ranking are read even when the horse number failed; (3, 4) and (7, 2)
            // follow the number field at (1, 2) and together reach the 8 characters checked above.
            var odds = new OddsClass(extract.Extract(3, 4));
            var favoriteRanking = new FavoriteRankingClass(extract.Extract(7, 2));

            this.horseNumber = horseNumber;
            this.odds = odds;
            this.favoriteRanking = favoriteRanking;
        }

        /// <summary>
        /// 馬番
        /// </summary>
        public int HorseNumber
        {
            get { return this.horseNumber; }
            set { this.horseNumber = value; }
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
        /// This DataLengthNotMatchException is a separate type from the one in TrioOddsClass, so
        /// catching one does not catch the other.
        /// </summary>
        public class Exceptions
        {
            public class WinOddsExceptions : JVExceptions.Exception.ExceptionClass
            {
                public WinOddsExceptions()
                    : base()
                {

                }

                public WinOddsExceptions(string message)
                    : base(message)
                {

                }
            }

            public class DataLengthNotMatchException : WinOddsExceptions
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
