namespace Caldavio.Code.NumberCombination
{
    /// <summary>
    /// 番号の組（枠番、馬番などの）のインターフェイス
    /// </summary>
    public class INumberCombination
    {
        /// <summary>
        /// 初期化
        /// </summary>
        public INumberCombination()
        {

        }
    }
}
