/*
 * Cuts fixed-width fields out of Shift-JIS encoded records: a 1-based start position and a byte
 * count select a slice of bytes, which is then decoded back to text. The static overloads work on
 * a byte array or on a string that is first encoded to Shift-JIS. The instance overload reads the
 * byte array held by the object, which is set by a constructor or the Bytes setter and dropped by
 * Purge.
 */
using System;
using System.Text;

namespace JVLinkOperation.Extract
{
  /// <summary>
  /// 抽出操作
  /// </summary>
  public class ExtractOperation
  {
    /// <summary>
    /// Source bytes for the instance Extract; null after the parameterless constructor and after
    /// Purge.
    /// </summary>
    private byte[] bytes;

    public ExtractOperation() {}

    public ExtractOperation(byte[] bytes)
    {
      this.bytes = bytes;
    }

    public ExtractOperation(string buffer)
    {
      // Encoding to Shift-JIS here makes positions count bytes, as in the byte-array overload.
      this.bytes = Encoding.GetEncoding("Shift-JIS").GetBytes(buffer);
    }

    /// <summary>
    /// byte配列から特定の配列を文字列に変換する静的メソッド。
    /// </summary>
    /// <param name="bytes">[byte[]]操作対象</param>
    /// <param name="position">[int]開始位置(IDLIST.pdfの位置情報に従う)</param>
    /// <param name="byteLength">[int]文字数</param>
    /// <returns>[string]This is a return value.</returns>
    public static string Extract(byte[] bytes, int position, int byteLength)
    {
      // Lengths and positions are in bytes, not characters; a full-width Shift-JIS character takes
      // two bytes, so position 5 with byteLength 4 copies indices 4 to 7; position 0 or a slice
      // running past the end makes Array.Copy throw.
      byte[] output = new byte[byteLength];

      //SJISの場合一文字を2byteで判断しているようなのでpositionの分配分の移動が必要
      //indexは0をスタートなので、それを加味して-1化
      Array.Copy(bytes, position - 1, output, 0, byteLength);
      string outString = Encoding.GetEncoding("Shift-JIS").GetString(output);

      output = null;
      bytes = null;

      return outString;
    }

    /// <summary>
    /// byte配列から特定の配列を文字列に変換する静的メソッド。
    /// </summary>
    /// <param name="buffer">[string]操作対象</param>
    /// <param name="position">[int]開始位置(IDLIST.pdfの位置情報に従う)</param>
    /// <param name="byteLength">[int]文字数</param>
    /// <returns>[string]This is a return value.</returns>
    public static string Extract(string buffer, int position, int byteLength)
    {
      // The whole buffer is re-encoded on every call, so repeated reads from one record are
      // cheaper through an instance holding the bytes.
      byte[] bytes = Encoding.GetEncoding("Shift-JIS").GetBytes(buffer);
      byte[] output = new byte[byteLength];

      //SJISの場合一文字を2byteで判断しているようなのでpositionの分配分の移動が必要
      //indexは0をスタートなので、それを加味して-1化
      Array.Copy(bytes, position - 1, output, 0, byteLength);
      string outString = Encoding.GetEncoding("Shift-JIS").GetString(output);

      output = null;

      return outString;
    }

    //インスタンスメソッド化したほうお利便がよさそうだったのでオーバーロード追加

    /// <summary>
    /// インスタンスメソッドバージョン。
    /// Bytes変数が空だと処理できない。
    /// </summary>
    public string Extract(int position, int byteLength)
    {
      // With bytes still null, Array.Copy inside the static overload throws ArgumentNullException.
      return ExtractOperation.Extract(bytes, position, byteLength);
    }

    /// <summary>
    /// Bytes中身削除メソッド
    /// </summary>
    public void Purge()
    {
      bytes = null;
    }

    //プロパティ
    public byte[] Bytes
    {
      get { return this.bytes; }
      set { this.bytes = value; }
    }
  }

}
