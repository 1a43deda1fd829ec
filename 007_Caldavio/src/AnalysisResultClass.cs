/*
 * Holds one analysis result as a plain mutable record of a number, a number combination, odds, an
 * axis degree and a percentage.
 */
using Caldavio.Code.NumberCombination;
using Caldavio.Code.Odds;

namespace Caldavio
{
    public class AnalysisResultClass
    {
        private int number;
        private INumberCombination numberCombination;
        private OddsClass odds;
        private string axisDegree;
        private double percentage;

        /// <summary>
        /// Each property passes straight through to its field with no checks, so nulls and any
        /// double value are stored as given.
        /// </summary>
        public int Number { get => number; set => number = value; }
        public INumberCombination NumberCombination { get => numberCombination; set => numberCombination = value; }
        public OddsClass Odds { get => odds; set => odds = value; }
        public string AxisDegree { get => axisDegree; set => axisDegree = value; }
        public double Percentage { get => percentage; set => percentage =value; }
    }
}
