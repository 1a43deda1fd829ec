/*
 * Parses one 19-character trifecta payout entry into a three-horse combination, a payout and a
 * popularity rank, or holds those values when given directly. SetValues checks the length,
 * converts the text to Shift-JIS bytes and reads five fixed fields through an ExtractOperation. It
 * commits the results only after Purge. Blank or non-numeric fields become 0, and a combination
 * whose constructor throws is left as a default NumberCombination3. A wrong length throws the
 * nested DataLengthNotMatchException.
 */
using System;
using System.Windows.Forms;
using JVLinkOperation.Extract;
using JVLinkOperation.NumberCombination;


namespace JVLinkOperation.Refunds
{
    /// <summary>
    /// 三連単払戻情報の入物です。
    /// </summary>
	public class TrifectaRefundContainer
	{
		//--------------------------------------------------
		//定数・列挙型の定義
        /// <summary>
        /// dataの長さを指定して下さい。
        /// </summary>
		private const int DATA_LENGTH = 19;
		
		//--------------------------------------------------
		//メンバ変数
		//--------------------------------------------------
		private NumberCombination3 trifectaNumberCombination = null;
		/// <summary>
		/// The nine-digit field yields at most 999,999,999, which fits in int.
		/// </summary>
		private int refund = 0;
		/// <summary>
		/// Read from a four-character field, so a parsed rank runs from 0 to 9999.
		/// </summary>
		private int popularRanking = 0;

		//--------------------------------------------------
		//コンストラクタ
		//--------------------------------------------------
        /// <summary>
        /// TrifectaRefundContainerクラスの新しいインスタンスを初期化します。
        /// </summary>
		public TrifectaRefundContainer()
		{

		}

        /// <summary>
        /// TrifectaRefundContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="trifectaNumberCombination">馬番１・２・３組合せ</param>
        /// <param name="refund">払戻金[円]</param>
        /// <param name="popularRanking">人気順位</param>
		public TrifectaRefundContainer(NumberCombination.NumberCombination3 trifectaNumberCombination, int refund, int popularRanking)
		{
			// No checks; a null combination is stored as null.
			this.trifectaNumberCombination = trifectaNumberCombination;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

        /// <summary>
        /// TrifectaRefundContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="data">三連単払戻情報文字列</param>
		public TrifectaRefundContainer(string data)
		{
			// SetValues either fills all fields from data or throws, in which case no instance is
			// returned.
			this.SetValues(data);
		}

        /// <summary>
        /// 与えられたdataに基づいてプロパティを初期化します。
        /// </summary>
        /// <param name="data">未分析の三連単払戻情報文字列</param>
		private void SetValues(string data)
		{
            // A null string throws NullReferenceException here, before the length comparison.
            if (data.Length != DATA_LENGTH)
            {
                throw new Exceptions.DataLengthNotMatchException();
            }

			// This default object stays in place when the constructor below throws, so the field
			// is non-null after parsing.
			NumberCombination3 tmpTrifectaNumberCombination = new NumberCombination3();
			int tmpRefund = 0;
			int tmpPopularRanking = 0;

			// The character-count check lines up with the byte offsets only when each character is
			// one Shift-JIS byte.
			ExtractOperation extractOperation = new ExtractOperation(System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(data));
			try
			{
				int num1 = 0;
				// The fields are (start, length) pairs (1,2), (3,2), (5,2), (7,9) and (16,4);
				// counted from 1 they span exactly 19 positions. A blank number field leaves 0.
				int.TryParse(extractOperation.Extract(1, 2), out num1);
				int num2 = 0;
				int.TryParse(extractOperation.Extract(3, 2), out num2);
				int num3 = 0;
				int.TryParse(extractOperation.Extract(5, 2), out num3);
				// NumberCombination3 is built with false here, while TrioRefundContainer uses the
				// same three fields with true. Any exception is swallowed.
				try
				{
                    //組番号を作成します。
					tmpTrifectaNumberCombination = new NumberCombination3(num1, num2, num3, false);
				}
				catch
				{
					//無投票だった場合などのエラー
                }
				//払戻金[円]のデータから、払戻金[円]プロパティを取得します。
				int.TryParse(extractOperation.Extract(7, 9), out tmpRefund);
				//人気順位.ToStr()のデータから、人気順位プロパティを取得します。
				int.TryParse(extractOperation.Extract(16, 4), out tmpPopularRanking);
			}
			finally
			{
                //Extractクラスの後始末をします。
				extractOperation.Purge();
                // Purge sits in finally and runs even when extraction throws.
                extractOperation = null;
			}

			// Example: "010712000123450  35" gives horses 1, 7 and 12, refund 123450 and
			// popularity 35.
			this.trifectaNumberCombination = tmpTrifectaNumberCombination;
			this.refund = tmpRefund;
			this.popularRanking = tmpPopularRanking;
		}

		//--------------------------------------------------
		//プロパティ
		//--------------------------------------------------
        /// <summary>
        /// 馬番１・２・３組合せを取得または設定します。
        /// </summary>
		public NumberCombination.NumberCombination3 TrifectaNumberCombination
		{
			get
			{
				return(this.trifectaNumberCombination);
			}
			// Any value, null included, replaces the parsed combination.
			set
			{
				this.trifectaNumberCombination = value;
			}
		}

        /// <summary>
        /// 払戻金[円]を取得または設定します。
        /// </summary>
		public int Refund
		{
			get
			{
				return(this.refund);
			}
			// Stored without range checks.
			set
			{
				this.refund = value;
			}
		}

        /// <summary>
        /// 人気順位を取得または設定します。
        /// </summary>
		public int PopularRanking
		{
			get
			{
				return(this.popularRanking);
			}
			set
			{
				this.popularRanking = value;
			}
		}

		//--------------------------------------------------
		//例外クラス
		//--------------------------------------------------
        /// <summary>
        /// TrifectaRefundContainerクラスの例外クラスです。
        /// </summary>
		public class Exceptions
		{
			/// <summary>
			/// Exceptions only groups the nested exception types.
			/// </summary>
			public Exceptions()
			{
			}

			/// <summary>
			/// TrifectaRefundContainerクラスのExceptions基底クラスです。
			/// </summary>
			public class TrifectaRefundExceptions : Exception
			{
				/// <summary>
				/// DataLengthNotMatchException derives from this base, so catching it covers that
				/// error too.
				/// </summary>
				public TrifectaRefundExceptions()
				{
				}

				public TrifectaRefundExceptions(string message) : base(message)
				{
				}
			}

			/// <summary>
			/// データ長が規定値と一致しません。
			/// </summary>
			public class DataLengthNotMatchException : Exceptions.TrifectaRefundExceptions
			{
				public const string MESSAGE = "データ長が規定値と一致しません。";
			
				/// <summary>
				/// The default message is the MESSAGE constant.
				/// </summary>
				public DataLengthNotMatchException() : base(MESSAGE)
				{
				}

				public DataLengthNotMatchException(string message) : base(message)
				{
				}
			}
		}
	}
}
