namespace Caldavio.Bet
{
    /// <summary>
    /// 単一の投票を記憶する
    /// </summary>
    public class BetTicketClass
    {
        /// <summary>
        /// 数字組み合わせ情報
        /// </summary>
        private JVLinkOperation.NumberCombination.INumberCombination numberCombination;
        /// <summary>
        /// 券面の掛け金
        /// </summary>
        private int betAmount;

        /// <summary>
        /// 標準のコンストラクタ
        /// </summary>
        public BetTicketClass()
        {
        }

        /// <summary>
        /// メインのコンストラクタ
        /// </summary>
        /// <param name="numberCombination">数字組み合わせ情報</param>
        /// <param name="betAmount">券面掛け金</param>
        public BetTicketClass(JVLinkOperation.NumberCombination.INumberCombination numberCombination, int betAmount)
        {
            // Neither value is checked: a null combination or a zero or negative amount is stored
            // as given. The parameterless constructor leaves the combination null and the amount 0
            // until the properties are set.
            this.numberCombination = numberCombination;
            this.betAmount = betAmount;
        }

        /// <summary>
        /// 数字組み合わせ情報
        /// </summary>
        public JVLinkOperation.NumberCombination.INumberCombination NumberCombination
        {
            get { return numberCombination; }
            set { numberCombination = value; }
        }

        /// <summary>
        /// 券面掛け金
        /// </summary>
        public int BetAmount
        {
            get { return betAmount; }
            set { betAmount = value; }
        }
    }
}
