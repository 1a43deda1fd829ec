/*
 * Holds one raw HR line unparsed; HRCollectionClass.Load builds one per non-empty line and Save
 * writes Record back.
 */
namespace Caldavio.HR
{
    /// <summary>
    /// HRテーブル（払戻）のレースごとのレコードを取り扱うクラスです。
    /// </summary>
    public class HRClass
    {
        private string record;

        public HRClass(string record)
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
