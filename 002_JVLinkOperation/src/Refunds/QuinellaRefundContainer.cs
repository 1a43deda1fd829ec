/*
 * Parses one 16-character quinella payout entry into a two-horse combination, a payout and a
 * popularity rank, or stores those values when given directly. SetValues checks the length,
 * encodes the text as Shift-JIS bytes and reads four fixed fields through an ExtractOperation. The
 * fields are committed only after Purge. Unparseable fields become 0, a combination whose
 * construction throws is left as a default object, and a wrong length throws the nested
 * DataLengthNotMatchException. The layout is the same as ExactaRefundContainer's; here the
 * combination is built with Quinella and true.
 */
using System;
using System.Windows.Forms;
using JVLinkOperation.Extract;
using JVLinkOperation.NumberCombination;


namespace JVLinkOperation.Refunds
{
    /// <summary>
    /// 馬連払戻情報の入物です。
    /// </summary>
	public class QuinellaRefundContainer
	{
		//--------------------------------------------------
		//定数・列挙型の定義
        /// <summary>
        /// dataの長さを指定して下さい。
        /// </summary>
		private const int DATA_LENGTH = 16;
		
		//--------------------------------------------------
		//メンバ変数
		//--------------------------------------------------
		private NumberCombination2 quinellaNumberCombination = null;
		/// <summary>
		/// At most 999,999,999 from the nine-digit field, which is within int's range; 0 when the
		/// field is blank.
		/// </summary>
		private int refund = 0;
		/// <summary>
		/// Parsed from three characters, so it ranges from 0 to 999.
		/// </summary>
		private int popularRanking = 0;

		//--------------------------------------------------
		//コンストラクタ
		//--------------------------------------------------
        /// <summary>
        /// QuinellaRefundContainerクラスの新しいインスタンスを初期化します。
        /// </summary>
		public QuinellaRefundContainer()
		{

		}

        /// <summary>
        /// QuinellaRefundContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="quinellaNumberCombination">馬番１・２組合せ</param>
        /// <param name="refund">払戻金[円]</param>
        /// <param name="popularRanking">人気順位</param>
		public QuinellaRefundContainer(NumberCombination.NumberCombination2 quinellaNumberCombination, int refund, int popularRanking)
		{
			// Stored without checks; a null combination stays null here.
			this.quinellaNumberCombination = quinellaNumberCombination;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

        /// <summary>
        /// QuinellaRefundContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="data">馬連払戻情報文字列</param>
		public QuinellaRefundContainer(string data)
		{
			// Parsing happens entirely in SetValues, which either fills every field or throws.
			this.SetValues(data);
		}

        /// <summary>
        /// 与えられたdataに基づいてプロパティを初期化します。
        /// </summary>
        /// <param name="data">未分析の馬連払戻情報文字列</param>
		private void SetValues(string data)
		{
            // For a null string, data.Length throws NullReferenceException before this test.
            if (data.Length != DATA_LENGTH)
            {
                throw new Exceptions.DataLengthNotMatchException();
            }

			// Kept when the constructor below throws, so the field holds an object rather than
			// null after parsing.
			NumberCombination2 tmpQuinellaNumberCombination = new NumberCombination2();
			int tmpRefund = 0;
			int tmpPopularRanking = 0;

			// The 16-character check matches the byte offsets only if each character is a single
			// Shift-JIS byte, as digits and spaces are.
			ExtractOperation extractOperation = new ExtractOperation(System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(data));
			try
			{
				int num1 = 0;
				// The fields are (start, length) pairs (1,2), (3,2), (5,9) and (14,3); counted
				// from 1 they end exactly at 16. TryParse leaves 0 for a blank number.
				int.TryParse(extractOperation.Extract(1, 2), out num1);
				int num2 = 0;
				int.TryParse(extractOperation.Extract(3, 2), out num2);
				// Any exception from the NumberCombination2 constructor is swallowed, so refund
				// and rank are still read from the same data.
				try
				{
                    //組番号を作成します。
					tmpQuinellaNumberCombination = new NumberCombination2(num1, num2, NumberCombination2.EnumerationTicketClassification.Quinella, true);
				}
				catch
				{
					//無投票だった場合などのエラー
                }
				//払戻金[円]のデータから、払戻金[円]プロパティを取得します。
				int.TryParse(extractOperation.Extract(5, 9), out tmpRefund);
                //人気順位.ToStr()のデータから、人気順位プロパティを取得します。
				int.TryParse(extractOperation.Extract(14, 3), out tmpPopularRanking);
			}
			finally
			{
                //Extractクラスの後始末をします。
				extractOperation.Purge();
                // Purge runs from finally, so it still happens if a field read throws.
                extractOperation = null;
			}

			// Example: "0511000002560  8" gives horses 5 and 11, refund 2560 and popularity 8;
			// leading spaces are accepted by int.TryParse.
			this.quinellaNumberCombination = tmpQuinellaNumberCombination;
			this.refund = tmpRefund;
			this.popularRanking = tmpPopularRanking;
		}

		//--------------------------------------------------
		//プロパティ
		//--------------------------------------------------
        /// <summary>
        /// 馬番１・２組合せを取得または設定します。
        /// </summary>
		public NumberCombination.NumberCombination2 QuinellaNumberCombination
		{
			get
			{
				return(this.quinellaNumberCombination);
			}
			set
			{
				// Any combination, null included, can overwrite the parsed one.
				this.quinellaNumberCombination = value;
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
			// No range check is made on assignment.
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
        /// QuinellaRefundContainerクラスの例外クラスです。
        /// </summary>
		public class Exceptions
		{
			/// <summary>
			/// Exceptions only namespaces the nested exception types and carries no data.
			/// </summary>
			public Exceptions()
			{
			}

			/// <summary>
			/// QuinellaRefundContainerクラスのExceptions基底クラスです。
			/// </summary>
			public class QuinellaRefundExceptions : Exception
			{
				/// <summary>
				/// Catching QuinellaRefundExceptions covers DataLengthNotMatchException as well.
				/// </summary>
				public QuinellaRefundExceptions()
				{
				}

				public QuinellaRefundExceptions(string message) : base(message)
				{
				}
			}

			/// <summary>
			/// データ長が規定値と一致しません。
			/// </summary>
			public class DataLengthNotMatchException : Exceptions.QuinellaRefundExceptions
			{
				public const string MESSAGE = "データ長が規定値と一致しません。";
			
				/// <summary>
				/// Callers that pass no message get the MESSAGE constant.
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
