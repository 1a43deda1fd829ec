/*
 * Plain holder for a corner number, an int count and a ranking string, with no checks on any of
 * them.
 */
namespace Caldavio.Code
{
    public class CornerRankingClass
    {
        private int corner;
        private int roundCount;
        /// <summary>
        /// Kept as text rather than a number, so whatever string is passed in is stored unchanged.
        /// The parameterless constructor leaves it null.
        /// </summary>
        private string ranking;

        public CornerRankingClass()
        {
        }

        public CornerRankingClass(int corner, int roundCount, string ranking)
        {
            this.corner = corner;
            this.roundCount = roundCount;
            this.ranking = ranking;
        }

        /// <summary>
        /// コーナーを取得/設定します。
        /// </summary>
        public int Corner
        {
            get { return this.corner; }
            set { this.corner = value; }
        }

        /// <summary>
        /// 通過順を取得/設定します。
        /// </summary>
        public int RoundCount
        {
            get { return this.roundCount; }
            set { this.roundCount = value; }
        }

        /// <summary>
        /// 順位を取得/設定します。
        /// </summary>
        public string Ranking
        {
            get { return this.ranking; }
            set { this.ranking = value; }

        }

    }
}
