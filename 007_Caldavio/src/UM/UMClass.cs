/*
 * Holds one UM record line exactly as given; UMCollectionClass loads and saves these lines, one
 * per line of a per-date file.
 */
namespace Caldavio.UM
{
    /// <summary>
    /// UMテーブル（競走馬マスタ）の馬ごとのレコードを取り扱うクラスです。
    /// </summary>
    public class UMClass
    {
        private string record;

        public UMClass(string record)
        {
            this.record = record;
        }

        /// <summary>
        /// レコード文字列
        /// </summary>
        public string Record
        {
            get { return record; }
        }
    }
}
