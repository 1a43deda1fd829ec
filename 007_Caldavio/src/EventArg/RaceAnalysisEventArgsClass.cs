/*
 * Bundles the analysis of one race for a result event: the RA object plus, for each of four bet
 * types, a plain and an expanded result list. The lists are untyped ArrayLists, so handlers cast
 * each element to AnalysisResultClass. The constructor keeps the caller's list instances and the
 * getters return those same instances, so a handler that adds or removes items changes what the
 * raiser and every later handler see.
 */
using System;
using System.Collections;

namespace Caldavio.EventArg
{
    /// <summary>
    /// 分析結果イベントの引数です。各コレクションはAnalysisResultClassの並びです。
    /// </summary>
    public class RaceAnalysisEventArgsClass : EventArgs
    {
        private Caldavio.RA.RAClass ra;
        /// <summary>
        /// The plain lists hold results for bracket quinella, quinella, exacta and trio, in the
        /// same order as the constructor arguments.
        /// </summary>
        private ArrayList bracketQuinellaAnalysisResults;
        private ArrayList quinellaAnalysisResults;
        private ArrayList exactaAnalysisResults;
        private ArrayList trioAnalysisResults;
        /// <summary>
        /// The expanded lists follow the same four-type order; nothing here links an expanded list
        /// to its plain list or checks that their lengths match.
        /// </summary>
        private ArrayList bracketQuinellaAnalysisExpandedResults;
        private ArrayList quinellaAnalysisExpandedResults;
        private ArrayList exactaAnalysisExpandedResults;
        private ArrayList trioAnalysisExpandedResults;

        /// <summary>
        /// All eight lists share one type and are matched by position, so swapping two arguments
        /// still compiles; keep the order of the fields.
        /// </summary>
        public RaceAnalysisEventArgsClass(Caldavio.RA.RAClass ra,
            ArrayList bracketQuinellaAnalysisResults, ArrayList quinellaAnalysisResults,
            ArrayList exactaAnalysisResults, ArrayList trioAnalysisResults,
            ArrayList bracketQuinellaAnalysisExpandedResults, ArrayList quinellaAnalysisExpandedResults,
            ArrayList exactaAnalysisExpandedResults, ArrayList trioAnalysisExpandedResults)
        {
            this.ra = ra;
            this.bracketQuinellaAnalysisResults = bracketQuinellaAnalysisResults;
            this.quinellaAnalysisResults = quinellaAnalysisResults;
            this.exactaAnalysisResults = exactaAnalysisResults;
            this.trioAnalysisResults = trioAnalysisResults;
            this.bracketQuinellaAnalysisExpandedResults = bracketQuinellaAnalysisExpandedResults;
            this.quinellaAnalysisExpandedResults = quinellaAnalysisExpandedResults;
            this.exactaAnalysisExpandedResults = exactaAnalysisExpandedResults;
            this.trioAnalysisExpandedResults = trioAnalysisExpandedResults;
        }

        /// <summary>分析したレースのRAテーブル</summary>
        public Caldavio.RA.RAClass RA { get { return ra; } }
        public ArrayList BracketQuinellaAnalysisResults { get { return bracketQuinellaAnalysisResults; } }
        public ArrayList QuinellaAnalysisResults { get { return quinellaAnalysisResults; } }
        public ArrayList ExactaAnalysisResults { get { return exactaAnalysisResults; } }
        public ArrayList TrioAnalysisResults { get { return trioAnalysisResults; } }
        public ArrayList BracketQuinellaAnalysisExpandedResults { get { return bracketQuinellaAnalysisExpandedResults; } }
        public ArrayList QuinellaAnalysisExpandedResults { get { return quinellaAnalysisExpandedResults; } }
        public ArrayList ExactaAnalysisExpandedResults { get { return exactaAnalysisExpandedResults; } }
        public ArrayList TrioAnalysisExpandedResults { get { return trioAnalysisExpandedResults; } }
    }
}
