/*
 * Holds three horse numbers for a three-number bet type, parsed from a string such as "1-2-3" or
 * taken as three ints. Both constructors end in AssignValues, which requires each number to be
 * from 1 to 18, sorts the three ascending when asked and stores the hyphenated text in
 * CachedNumberCombinationString. Equality compares the numbers by position, and the hash XORs
 * them. There is no bet type here, and the separator-free form is always zero-padded.
 */
using System;


using System.Runtime.Serialization;

namespace JVLinkOperation.NumberCombination
{
  [DataContract]
  public partial class NumberCombination3 : INumberCombination
  {
    public const string SEPARATOR = "-";
    public const string COMMA_SEPARATOR=",";

    private int firstNumber;
    private int secondNumber;
    private int thirdNumber;

    /// <summary>
    /// Records what the caller asked for; it has no DataMember and is not serialized.
    /// </summary>
    private bool isSorted;

    public NumberCombination3() {
      //デフォルトコンストラクタだけ記述しておく。
      //なくてもいいけど以降に手を加えるときにオーバーロードが供えられているかどうかを確認するため。
    }

    /// <summary>
    /// コンストラクタ。ハイフンで枠番あるいは馬番を連結した文字列形式でインスタンスを作成します。
    /// </summary>
    /// <param name="numberCombination">「01-02」など、ハイフンで(ハイフンを省略すると異常)枠番あるいは馬番を連結した形式で値をセットします。</param>
    /// <param name="isSorted">[bool]ソートするか否か</param>
    public NumberCombination3(string numberCombination, bool isSorted)
    {
      //全角スペースを削除
      numberCombination = numberCombination.Replace("　", "");
      //半角スペースを削除
      numberCombination = numberCombination.Replace(" ", "");

      // Splits on every hyphen and keeps empty pieces, so "1--2" yields three tokens with an empty
      // middle one.
      string[] tokenString = numberCombination.Split(SEPARATOR.ToCharArray());

      // Two numbers, four numbers or a string without hyphens all end here.
      if (tokenString.Length != 3)
      {
        throw new Exceptions.NumberStringLengthInvalidException(
             string.Format("NumberCombination3Classインスタンス作成時に無効な長さのstring型のnumberCombinationを受け取りました。受け取ったnumberCombination：{0}", numberCombination));
      }

      //数値化する
      int numericFirstNumber = Convert.ToInt32(tokenString[0]);
      // Tokens such as "01" parse to 1; an empty or non-numeric token throws FormatException
      // before the range check.
      int numericSecondNumber = Convert.ToInt32(tokenString[1]);
      int numericThirdNumber = Convert.ToInt32(tokenString[2]);

      AssignValues(numericFirstNumber, numericSecondNumber, numericThirdNumber, isSorted);
    }

    /// <summary>
    /// コンストラクタ。int型の枠番あるいは馬番をセットしてインスタンスを作成します。
    /// </summary>
    /// <param name="firstNumber">セットする枠番あるいは馬番[O2]</param>
    /// <param name="secondNumber">セットする枠番あるいは馬番[O2]</param>
    /// <param name="thirdNumber">セットする枠番あるいは馬番[O2]</param>
    /// <param name="isSorted">[bool]ソートするか否か</param>
    public NumberCombination3(int firstNumber, int secondNumber, int thirdNumber, bool isSorted)
    {

      AssignValues(firstNumber, secondNumber, thirdNumber, isSorted);
    }

    private void AssignValues(int firstNumber, int secondNumber, int thirdNumber, bool isSorted)
    {
      // All three numbers are checked and every failure appended, so 0, 5 and 19 produce one
      // exception naming both the first and the third number.
      string invalidDescription = "";

      //枠あるいは馬欄の値が不正でないか検証
      if (firstNumber < 1 || firstNumber > 18)
      {
        invalidDescription = invalidDescription + string.Format("firstNumber({0})が不正です。", firstNumber.ToString());
      }
      if (secondNumber < 1 || secondNumber > 18)
      {
        invalidDescription = invalidDescription + string.Format("secondNumber({0})が不正です。", secondNumber.ToString());
      }
      if (thirdNumber < 1 || thirdNumber > 18)
      {
        invalidDescription = invalidDescription + string.Format("thirdNumber({0})が不正です。", thirdNumber.ToString());
      }

      if (invalidDescription.Length > 0)
      {
        throw new Exceptions.NumberInvalidException(invalidDescription);
      }

      this.isSorted = isSorted;

      // Copied into an array so Array.Sort can order them: 7, 3, 12 becomes 3, 7, 12; duplicates
      // are kept, so 5, 5, 1 becomes 1, 5, 5.
      int[] arrayNumberCombination = { firstNumber, secondNumber, thirdNumber }; 
      if (isSorted == true)
      {
        Array.Sort(arrayNumberCombination);
      }

      //ソートし配列に突っ込む
      this.firstNumber = arrayNumberCombination[0];
      this.secondNumber = arrayNumberCombination[1];
      this.thirdNumber = arrayNumberCombination[2];


      // Captured once here; later assignments through the number setters do not refresh it.
      CachedNumberCombinationString = NumberCombinationString;
    }

    /// <summary>
    /// 文字列変換。
    /// 通常の意味での文字列変換であり、UI表示用等に使用する。
    /// </summary>
    /// <returns>[String]入力文字列</returns>
    public override string ToString()
    {
        // Unpadded, e.g. "1-2-13".
        return NumberCombinationString;
    }

    /// <summary>
    /// equals演算子。
    /// </summary>
    public static bool operator ==(NumberCombination3 lhs, NumberCombination3 rhs)
    {
      // object.Equals avoids calling this operator again when testing for null.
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
    public static bool operator !=(NumberCombination3 lhs, NumberCombination3 rhs)
    {
      return !(lhs == rhs);
    }

    /// <summary>
    /// Equals関数のオーバーライド。検証基準：firstNumber、secondNumber、thirdNumberの3メンバ変数がすべて等しいとき。
    /// </summary>
    /// <param name="obj">[NumberCombination3]比較対象</param>
    /// <returns>[bool]等しい場合trueを返す。</returns>
    public override bool Equals(object obj)
    {
      // Only the exact same type can compare equal.
      if (obj == null || (this.GetType() != obj.GetType()))
      {
        return false;
      }

      NumberCombination3 anotherNumberCombination3 = (NumberCombination3)obj;

      // Positions matter: an unsorted 3-1-2 does not equal 1-2-3.
      return this.firstNumber == anotherNumberCombination3.firstNumber
          && this.secondNumber == anotherNumberCombination3.secondNumber
          && this.thirdNumber == anotherNumberCombination3.thirdNumber;
    }

    /// <summary>
    /// GetHashCodeのオーバーライド
    /// </summary>
    /// <returns>[int]ハッシュ値</returns>
    public override int GetHashCode()
    {
      // Every order of the same three numbers gives the same hash, and 1-2-3 hashes to 0 because 1
      // XOR 2 is 3.
      return this.firstNumber ^ this.secondNumber ^ this.thirdNumber;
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
    /// NumberCombinationのStringをハイフンあるいはコンマで区切らない形式(010203など)で返します。
    /// </summary>
    public string NumberCombinationStringWithoutSeparator
    {
      get
      {
        // Each number is padded to two digits, so 1, 2, 13 gives "010213", six characters for
        // values set through the constructors.
        return this.firstNumber.ToString("00") + this.secondNumber.ToString("00") + this.thirdNumber.ToString("00");
      }
    }


    [DataMember]
    public string NumberCombinationString
    {
      get
      {
        return string.Format("{0}{1}{2}{3}{4}", firstNumber.ToString(), SEPARATOR, secondNumber.ToString(), SEPARATOR, thirdNumber.ToString());
      }

      // The empty setter lets the serializer write this member, while reads always rebuild it from
      // the three numbers.
      set
      {
      }
    }


    public string NumberCombinationStringWithCommaSeparator
    {
      get
      {
        // Same as NumberCombinationString with commas, e.g. "1,2,13".
        return string.Format("{0}{1}{2}{3}{4}", firstNumber.ToString(), COMMA_SEPARATOR, secondNumber.ToString(), COMMA_SEPARATOR, thirdNumber.ToString());
      }
    }

    [DataMember]
    public int FirstNumber
    {
      get { return firstNumber; }
      // These setters skip the range check, the sorting and the cached string.
      set { firstNumber = value; }
    }

    [DataMember]
    public int SecondNumber
    {
      get { return secondNumber; }
      set { secondNumber = value; }
    }

    [DataMember]
    public int ThirdNumber
    {
      get { return thirdNumber; }
      set { thirdNumber = value; }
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
        /// Common base so callers can catch both kinds of failure together.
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

        public NumberInvalidException() : base(MESSAGE) { }
        public NumberInvalidException(string message) : base(message) { }
      }

      /// <summary>
      /// 枠番あるいは馬番に与えた文字列の長さが不正な場合にthrowされる例外クラス。
      /// </summary>
      public class NumberStringLengthInvalidException : Exceptions.NumberCombinationExceptions
      {
        public const string MESSAGE = "枠番あるいは馬番の長さが不正です。";

        /// <summary>
        /// Thrown when the string does not split into exactly three tokens.
        /// </summary>
        public NumberStringLengthInvalidException() : base(MESSAGE) { }
        public NumberStringLengthInvalidException(string message) : base(message) { }
      }

    }

  }
}
