/*
 * Carries one race's three record objects and an analysis flag from the raiser of an
 * odds-information event to its handlers. The constructor stores the references as given, with no
 * copies or null checks, and each getter returns the stored reference.
 */
using System;

namespace Caldavio.EventArg
{
    /// <summary>
    /// オッズ情報取得イベントの引数です。
    /// </summary>
    public class OddsInformationEventArgsClass : EventArgs
    {
        private Caldavio.RACE.RACEClass race;
        private Caldavio.RCOV.RCOVClass rcov;
        private Caldavio.OB30.OB30Class ob30;
        private bool analyzeFlag;

        /// <summary>
        /// Any argument may be null, so handlers need to check the objects before using them.
        /// </summary>
        public OddsInformationEventArgsClass(Caldavio.RACE.RACEClass race, Caldavio.RCOV.RCOVClass rcov, Caldavio.OB30.OB30Class ob30, bool analyzeFlag)
        {
            this.race = race;
            this.rcov = rcov;
            this.ob30 = ob30;
            this.analyzeFlag = analyzeFlag;
        }

        /// <summary>RACEクラス</summary>
        public Caldavio.RACE.RACEClass RACE { get { return race; } }
        /// <summary>RCOVクラス</summary>
        public Caldavio.RCOV.RCOVClass RCOV { get { return rcov; } }
        /// <summary>OB30クラス</summary>
        public Caldavio.OB30.OB30Class OB30 { get { return ob30; } }
        /// <summary>分析するかどうか（オッズがあればtrue）</summary>
        public bool AnalyzeFlag { get { return analyzeFlag; } }
    }
}
