/*
 * Parses one 13-character bracket-quinella payout entry into a bracket combination, a payout and a
 * popularity rank, or simply holds those three values when they are passed in or set later. The
 * string constructor hands the text to SetValues. SetValues checks the length, turns the text into
 * Shift-JIS bytes and cuts fixed fields out with an ExtractOperation. It writes the results to the
 * fields only after the helper has been purged. Blank or non-numeric fields become 0 instead of
 * failing, a combination that cannot be built is left as a default one, and a wrong length is
 * reported as the nested DataLengthNotMatchException.
 */
using System;
using System.Windows.Forms;
using JVLinkOperation.Extract;
using JVLinkOperation.NumberCombination;


namespace JVLinkOperation.Refunds
{
    /// <summary>
    /// 枠連払戻情報の入物です。
    /// </summary>
	public class BracketQuinellaRefundContainer
	{
		//--------------------------------------------------
		//定数・列挙型の定義
        /// <summary>
        /// dataの長さを指定して下さい。
        /// </summary>
		private const int DATA_LENGTH = 13;
		
		//--------------------------------------------------
		//メンバ変数
		//--------------------------------------------------
		private NumberCombination2 bracketQuinellaNumberCombination = null;
		/// <summary>
		/// A nine-digit payout field reaches at most 999,999,999, which fits in int (maximum
		/// 2,147,483,647), so a parsed refund cannot overflow; a blank field leaves it at 0.
		/// </summary>
		private int refund = 0;
		/// <summary>
		/// Parsed from a two-character field, so a value read from data lies between 0 and 99.
		/// </summary>
		private int popularRanking = 0;

		//--------------------------------------------------
		//コンストラクタ
		//--------------------------------------------------
        /// <summary>
        /// BracketQuinellaRefundContainerクラスの新しいインスタンスを初期化します。
        /// </summary>
		public BracketQuinellaRefundContainer()
		{

		}

        /// <summary>
        /// BracketQuinellaRefundContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="bracketQuinellaNumberCombination">枠番組合せ</param>
        /// <param name="refund">払戻金[円]</param>
        /// <param name="popularRanking">人気順位</param>
		public BracketQuinellaRefundContainer(NumberCombination.NumberCombination2 bracketQuinellaNumberCombination, int refund, int popularRanking)
		{
			// Values are stored exactly as given, so a null combination passed here stays null;
			// only the string constructor guarantees a non-null combination object.
			this.bracketQuinellaNumberCombination = bracketQuinellaNumberCombination;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

        /// <summary>
        /// BracketQuinellaRefundContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="data">枠連払戻情報文字列</param>
		public BracketQuinellaRefundContainer(string data)
		{
			// An instance built this way either carries parsed values or the constructor throws;
			// there is no partially filled result.
			this.SetValues(data);
		}

        /// <summary>
        /// 与えられたdataに基づいてプロパティを初期化します。
        /// </summary>
        /// <param name="data">未分析の枠連払戻情報文字列</param>
		private void SetValues(string data)
		{
            // The length is compared in characters before any parsing; a null string fails
            // earlier, on data.Length, with NullReferenceException.
            if (data.Length != DATA_LENGTH)
            {
                throw new Exceptions.DataLengthNotMatchException();
            }

			// Starting from a default object means a failed construction below still leaves a
			// non-null combination in the field.
			NumberCombination2 tmpBracketQuinellaNumberCombination = new NumberCombination2();
			int tmpRefund = 0;
			int tmpPopularRanking = 0;

			// The length check counts characters while extraction works on the encoded bytes, so
			// the two agree only when every character takes one byte in Shift-JIS, as ASCII digits
			// and spaces do.
			ExtractOperation extractOperation = new ExtractOperation(System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(data));
			try
			{
				int num1 = 0;
				// The fields are read as (start, length) pairs (1,1), (2,1), (3,9) and (12,2);
				// counted from 1, these run end to end over exactly 13 positions. int.TryParse
				// leaves num1 at 0 when the field is blank or not a number.
				int.TryParse(extractOperation.Extract(1, 1), out num1);
				int num2 = 0;
				int.TryParse(extractOperation.Extract(2, 1), out num2);
				// Any exception from the NumberCombination2 constructor is swallowed here. The
				// default combination from above is kept, and refund and rank are still parsed.
				try
				{
                    //組番号を作成します。
					tmpBracketQuinellaNumberCombination = new NumberCombination2(num1, num2, NumberCombination2.EnumerationTicketClassification.BracketQuinella, true);
				}
				catch
				{
					//無投票だった場合などのエラー
                }
				//払戻金[円]のデータから、払戻金[円]プロパティを取得します。
				int.TryParse(extractOperation.Extract(3, 9), out tmpRefund);
                //人気順位.ToStr()のデータから、人気順位プロパティを取得します。
				int.TryParse(extractOperation.Extract(12, 2), out tmpPopularRanking);
			}
			finally
			{
                //Extractクラスの後始末をします。
				extractOperation.Purge();
                // Purge is in the finally block, so it runs even when an Extract call throws.
                extractOperation = null;
			}

			// The fields change only after parsing and Purge have finished. Example: "36000000820
			// 4" gives brackets 3 and 6, refund 820 and popularity 4, because int.TryParse accepts
			// the leading space.
			this.bracketQuinellaNumberCombination = tmpBracketQuinellaNumberCombination;
			this.refund = tmpRefund;
			this.popularRanking = tmpPopularRanking;
		}

		//--------------------------------------------------
		//プロパティ
		//--------------------------------------------------
        /// <summary>
        /// 枠番組合せを取得または設定します。
        /// </summary>
		public NumberCombination.NumberCombination2 BracketQuinellaNumberCombination
		{
			get
			{
				return(this.bracketQuinellaNumberCombination);
			}
			// No check is made; any combination, including null, replaces the parsed one.
			set
			{
				this.bracketQuinellaNumberCombination = value;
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
			// Any int is accepted here, including negatives, without the nine-digit limit that
			// parsing implies.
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
        /// BracketQuinellaRefundContainerクラスの例外クラスです。
        /// </summary>
		public class Exceptions
		{
			/// <summary>
			/// Exceptions only groups the nested exception types; an instance of it holds nothing.
			/// </summary>
			public Exceptions()
			{
			}

			/// <summary>
			/// BracketQuinellaRefundContainerクラスのExceptions基底クラスです。
			/// </summary>
			public class BracketQuinellaRefundExceptions : Exception
			{
				/// <summary>
				/// Deriving every error of this container from one base lets callers catch all of
				/// them with a single catch clause.
				/// </summary>
				public BracketQuinellaRefundExceptions()
				{
				}

				public BracketQuinellaRefundExceptions(string message) : base(message)
				{
				}
			}

			/// <summary>
			/// データ長が規定値と一致しません。
			/// </summary>
			public class DataLengthNotMatchException : Exceptions.BracketQuinellaRefundExceptions
			{
				/// <summary>
				/// The parameterless constructor passes this text, so every length mismatch carries
				/// the same message unless a caller supplies another.
				/// </summary>
				public const string MESSAGE = "データ長が規定値と一致しません。";
			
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
