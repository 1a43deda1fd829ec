/*
 * Holds a pair of bracket or horse numbers for a two-number bet type, built from a hyphenated
 * string such as "01-02" or from two ints. Both constructors end in AssignValues, which checks the
 * range (1 to 8 for BracketQuinella, 1 to 18 otherwise), puts the smaller number first when
 * sorting is asked for, and stores the hyphenated text in CachedNumberCombinationString. Equality
 * and hashing look only at the two numbers. The string properties render the pair with a hyphen, a
 * comma or no separator, and the bet type decides whether the separator-free form is zero-padded.
 */
using System;
using System.Runtime.Serialization;

namespace JVLinkOperation.NumberCombination
{
  [DataContract]
  public partial class NumberCombination2 : INumberCombination
  {
    /// <summary>
    /// Used both to split the constructor input and to build NumberCombinationString.
    /// </summary>
    public const string SEPARATOR = "-";
    public const string COMMA_SEPARATOR = ",";

    private int firstNumber;
    private int lastNumber;

    /// <summary>
    /// Decides the allowed range in AssignValues and the padding in
    /// NumberCombinationStringWithoutSeparator; it has no DataMember, so a deserialized instance
    /// gets the default, Quinella.
    /// </summary>
    private EnumerationTicketClassification ticketClassificationEnumeration;

    /// <summary>
    /// Records what the caller asked for; it is not serialized.
    /// </summary>
    private bool isSorted;

    /// <summary>
    /// コンストラクタ。インスタンス作成時はすべてのプロパティを0で埋めます。
    /// </summary>
    public NumberCombination2()
    {
    }

    /// <summary>
    /// コンストラクタ。ハイフンで枠番あるいは馬番を連結した文字列形式でインスタンスを作成します。
    /// </summary>
    /// <param name="numberCombination">「01-02」など、ハイフンで(ハイフンを省略すると異常)枠番あるいは馬番を連結した形式で値をセットします。</param>
    /// <param name="ticketClassificationEnumeration">[対象となる賭式(ticketClassificaiton.BracketQuinellaあるいは</param>
    /// <param name="isSorted">[bool]ソートするか否か</param>
    public NumberCombination2(string numberCombination, EnumerationTicketClassification ticketClassificationEnumeration, bool isSorted)
    {
      this.ticketClassificationEnumeration = ticketClassificationEnumeration;

      //全角スペースを削除
      numberCombination = numberCombination.Replace("　", "");
      //半角スペースを削除
      numberCombination = numberCombination.Replace(" ", "");

      string firstBracket;
      string lastBracket;

      //与程式を元にString.Splitだと長さによって配列の位置が変動してしまい不正なため、Substringを使う
      int sep_pos = numberCombination.IndexOf(SEPARATOR);
      // Only the first hyphen splits: "3-12" gives "3" and "12", while "1-2-3" leaves "2-3" on the
      // right, which Convert.ToInt32 rejects with FormatException.
      if (sep_pos != -1)
      {
        firstBracket = numberCombination.Substring(0, sep_pos);
        lastBracket = numberCombination.Substring(sep_pos + 1);
      }
      else
      {
        // A string with no hyphen at all ends here, although the exception name speaks of length.
        throw new Exceptions.NumberStringLengthInvalidException(
             string.Format("NumberCombinationClassインスタンス作成時に無効な長さのstring型のnumberCombinationを受け取りました。受け取ったnumberCombination：{0}", numberCombination));
      }

      // Leading zeros are accepted ("01" becomes 1); empty or non-numeric parts throw
      // FormatException and huge ones OverflowException, before any range check runs.
      int numericFirstBracket = Convert.ToInt32(firstBracket);
      int numericLastBracket = Convert.ToInt32(lastBracket);

      AssignValues(numericFirstBracket, numericLastBracket, isSorted, ticketClassificationEnumeration);
    }

    /// <summary>
    /// コンストラクタ。int型の枠番あるいは馬番をセットしてインスタンスを作成します。
    /// </summary>
    /// <param name="firstNumber">セットする枠番あるいは馬番[O2]</param>
    /// <param name="lastNumber">セットする枠番あるいは馬番[O2]</param>
    /// <param name="ticketClassificationEnumeration">[対象となる賭式(ticketClassificaiton.BracketQuinellaあるいは</param>
    /// <param name="isSorted">[bool]ソートするか否か</param>
    public NumberCombination2(int firstNumber, int lastNumber, EnumerationTicketClassification ticketClassificationEnumeration, bool isSorted)
    {
      this.ticketClassificationEnumeration = ticketClassificationEnumeration;

      AssignValues(firstNumber, lastNumber, isSorted, ticketClassificationEnumeration);
    }

    /// <summary>
    /// Both numbers are checked before any field is set, and every failure is appended to one
    /// message, so BracketQuinella with 0 and 9 reports both numbers in a single
    /// NumberInvalidException.
    /// </summary>
    private void AssignValues(int firstNumber, int lastNumber, bool isSorted, EnumerationTicketClassification ticketClassificationEnumeration)
    {
      string invalidDescription = "";

      //枠あるいは馬欄の値が不正でないか検証
      if (ticketClassificationEnumeration == EnumerationTicketClassification.BracketQuinella)
      {
        // Bracket numbers run from 1 to 8.
        if (firstNumber < 1 || firstNumber > 8)
        {
          invalidDescription = invalidDescription + string.Format("firstBracket({0})が不正です。", firstNumber.ToString());
        }
        if (lastNumber < 1 || lastNumber > 8)
        {
          invalidDescription = invalidDescription + string.Format("lastBracket({0})が不正です。", lastNumber.ToString());
        }
      }
      else
      {
        // Every other classification, Quinella included, allows 1 to 18.
        if (firstNumber < 1 || firstNumber > 18)
        {
          invalidDescription = invalidDescription + string.Format("firstBracket({0})が不正です。", firstNumber.ToString());
        }
        if (lastNumber < 1 || lastNumber > 18)
        {
          invalidDescription = invalidDescription + string.Format("lastBracket({0})が不正です。", lastNumber.ToString());
        }
      }

      if (invalidDescription.Length > 0)
      {
        throw new Exceptions.NumberInvalidException(invalidDescription);
      }

      this.isSorted = isSorted;

      //ソートしてセット
      if (isSorted == true)
      {
        // With sorting, 5 and 2 are stored as 2 then 5; equal numbers such as 3 and 3 are stored
        // unchanged.
        if (firstNumber > lastNumber)
        {
          //降順の場合交換してセット
          this.firstNumber = lastNumber;
          this.lastNumber = firstNumber;
        }
        else
        {
          this.firstNumber = firstNumber;
          this.lastNumber = lastNumber;
        }
      }
      else
      {
        //そのままセット
        this.firstNumber = firstNumber;
        this.lastNumber = lastNumber;
      }

      // Captured once here; the FirstNumber and LastNumber setters do not refresh it.
      CachedNumberCombinationString = NumberCombinationString;
    }

    /// <summary>
    /// 文字列変換。
    /// 通常の意味での文字列変換であり、UI表示用等に使用する。
    /// </summary>
    /// <returns>[String]入力文字列</returns>
    public override string ToString()
    {
        // Unpadded, so 3 and 12 print as "3-12" even when built from "03-12".
        return NumberCombinationString;
    }

    /// <summary>
    /// equals演算子。
    /// </summary>
    public static bool operator ==(NumberCombination2 lhs, NumberCombination2 rhs)
    {
      // object.Equals is used for the null tests because lhs == null would call this operator
      // again and recurse.
      if (object.Equals(lhs, null))
      {
        return object.Equals(rhs, null);
      }

      if (object.Equals(rhs, null))
      {
        return false;
      }

      return lhs.Equals(rhs);
    }

    /// <summary>
    /// notequals演算子。
    /// </summary>
    public static bool operator !=(NumberCombination2 lhs, NumberCombination2 rhs)
    {
      return !(lhs == rhs);
    }

    /// <summary>
    /// Equals関数のオーバーライド。検証基準：firstNumber、lastNumberの2メンバ変数がすべて等しいとき。
    /// </summary>
    /// <param name="obj">[NumberCombination2]比較対象</param>
    /// <returns>[bool]等しい場合trueを返す。</returns>
    public override bool Equals(object obj)
    {
      // The exact type must match, so an instance of a derived type never equals a plain
      // NumberCombination2.
      if (obj == null || (this.GetType() != obj.GetType()))
      {
        return false;
      }

      NumberCombination2 anotherNumberCombination2 = (NumberCombination2)obj;

      // Order matters: an unsorted 2-1 does not equal 1-2, and the bet type is not compared, so
      // Quinella 1-2 equals BracketQuinella 1-2.
      return this.firstNumber == anotherNumberCombination2.firstNumber
          && this.lastNumber == anotherNumberCombination2.lastNumber;
    }

    /// <summary>
    /// GetHashCodeのオーバーライド
    /// </summary>
    /// <returns>[int]ハッシュ値</returns>
    public override int GetHashCode()
    {
      // XOR ignores order, so 1-2 and 2-1 both hash to 3, and any pair of equal numbers hashes to
      // 0; equal objects still get equal hashes.
      return this.firstNumber ^ this.lastNumber;
    }

    /// <summary>
    /// このNumberCombinationにて扱う賭式が馬連であるか枠連であるかを示します。
    /// </summary>
    public EnumerationTicketClassification TicketClassificationEnumeration
    {
      get { return ticketClassificationEnumeration; }
    }

    /// <summary>
    /// 渡された番号の組み合わせがソートされているかどうかを示します。
    /// trueを渡した場合ソートされているものとして扱い、前後の番号が入れ替わっている場合でもprpertyにアクセスしたときには対策された値が返却します。
    /// </summary>
    public bool IsSorted
    {
      get { return isSorted; }
    }

    /// <summary>
    /// NumberCombinationのStringをハイフンあるいはコンマで区切らない形式(0102やゼロ埋めしていない場合12など)で返します。
    /// </summary>
    public string NumberCombinationStringWithoutSeparator
    {
      get
      {
        if (ticketClassificationEnumeration != EnumerationTicketClassification.BracketQuinella)
        {
          // Horse numbers run to 18, so each is padded to two digits (1, 12 gives "0112" and
          // 11, 2 gives "1102"); one-digit bracket numbers are not padded (1, 2 gives "12").
          return this.firstNumber.ToString("00") + this.lastNumber.ToString("00");
        }
        else
        {
          return this.firstNumber.ToString() + this.lastNumber.ToString();
        }
      }
    }

    [DataMember]
    public string NumberCombinationString
    {
      get
      {
        // Unpadded numbers joined by a hyphen, e.g. 1 and 2 give "1-2".
        return string.Format("{0}{1}{2}", firstNumber.ToString(), SEPARATOR, lastNumber.ToString());
      }

      // The empty setter lets the serializer write this member, but the value read back is rebuilt
      // from the two numbers.
      set
      {
      }
    }


    public string NumberCombinationStringWithCommaSeparator
    {
      get
      {
        // Same as NumberCombinationString but with a comma, e.g. "3,12".
        return string.Format("{0}{1}{2}", firstNumber.ToString(), COMMA_SEPARATOR, lastNumber.ToString());
      }
    }

    [DataMember]
    public int FirstNumber
    {
      get { return firstNumber; }
      // Assigning here skips the range check, the sorting and the cached string.
      set { firstNumber = value; }
    }

    [DataMember]
    public int LastNumber
    {
      get { return lastNumber; }
      set { lastNumber = value; }
    }

    /// <summary>
    /// 有効賭式を示すenumeration
    /// </summary>
    public enum EnumerationTicketClassification
    {
      /// <summary>
      /// Quinella is 0, so it is the value an uninitialised field holds.
      /// </summary>
      Quinella = 0x00,
      BracketQuinella
    }

    /// <summary>
    /// ネストされた例外クラス
    /// </summary>
    public class Exceptions
    {
      /// <summary>
      /// NumberCombinationで処理中に発生するExceptionの基底クラス
      /// </summary>
      public class NumberCombinationExceptions : Exception
      {
        /// <summary>
        /// Common base so callers can catch both invalid-number and invalid-length failures with
        /// one handler.
        /// </summary>
        public NumberCombinationExceptions() { }
        public NumberCombinationExceptions(string message) : base(message) { }

      }

      /// <summary>
      /// 枠番あるいは馬番に無効な値が入っている場合にthrowされる例外クラス。
      /// </summary>
      public class NumberInvalidException : Exceptions.NumberCombinationExceptions
      {
        public const string MESSAGE = "枠番あるいは馬番が不正です。";

        /// <summary>
        /// Without a message, the fixed MESSAGE text is used.
        /// </summary>
        public NumberInvalidException() : base(MESSAGE) { }
        public NumberInvalidException(string message) : base(message) { }
      }

      /// <summary>
      /// 枠番あるいは馬番に与えた文字列の長さが不正な場合にthrowされる例外クラス。
      /// </summary>
      public class NumberStringLengthInvalidException : Exceptions.NumberCombinationExceptions
      {
        /// <summary>
        /// Thrown by the string constructor when no hyphen is found.
        /// </summary>
        public const string MESSAGE = "枠番あるいは馬番の長さが不正です。";

        public NumberStringLengthInvalidException() : base(MESSAGE) { }
        public NumberStringLengthInvalidException(string message) : base(message) { }
      }

    }
  }


}
