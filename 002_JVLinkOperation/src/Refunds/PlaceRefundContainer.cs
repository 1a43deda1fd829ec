/*
 * Parses one 13-character place payout entry into a horse number, a payout and a popularity rank,
 * or holds those three ints when they are given directly. SetValues rejects any other length,
 * converts the text to Shift-JIS bytes and reads three fixed fields through an ExtractOperation.
 * It writes the fields only after the helper has been purged. Fields that are blank or not numeric
 * become 0, and a wrong length throws the nested DataLengthNotMatchException.
 */
using System;
using System.Windows.Forms;
using JVLinkOperation.Extract;


namespace JVLinkOperation.Refunds
{
    /// <summary>
    /// 複勝払戻情報の入物です。
    /// </summary>
	public class PlaceRefundContainer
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
		private int horseNumber = 0;
		/// <summary>
		/// The nine-digit payout field is at most 999,999,999, which fits in int.
		/// </summary>
		private int refund = 0;
		/// <summary>
		/// The field is two characters wide, so parsed ranks fall between 0 and 99.
		/// </summary>
		private int popularRanking = 0;

		//--------------------------------------------------
		//コンストラクタ
		//--------------------------------------------------
        /// <summary>
        /// PlaceRefundContainerクラスの新しいインスタンスを初期化します。
        /// </summary>
		public PlaceRefundContainer()
		{

		}

        /// <summary>
        /// PlaceRefundContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="horseNumber">馬番</param>
        /// <param name="refund">払戻金[円]</param>
        /// <param name="popularRanking">人気順位</param>
		public PlaceRefundContainer(int horseNumber, int refund, int popularRanking)
		{
			// The three values are taken without any range check.
			this.horseNumber = horseNumber;
			this.refund = refund;
			this.popularRanking = popularRanking;
		}

        /// <summary>
        /// PlaceRefundContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="data">複勝払戻情報文字列</param>
		public PlaceRefundContainer(string data)
		{
			// This constructor either leaves parsed values in all three fields or throws.
			this.SetValues(data);
		}

        /// <summary>
        /// 与えられたdataに基づいてプロパティを初期化します。
        /// </summary>
        /// <param name="data">未分析の複勝払戻情報文字列</param>
		private void SetValues(string data)
		{
            // A null string makes data.Length throw NullReferenceException before this comparison
            // can fail.
            if (data.Length != DATA_LENGTH)
            {
                throw new Exceptions.DataLengthNotMatchException();
            }

			// These locals start at 0, and int.TryParse also writes 0 when a field cannot be
			// parsed, so a blank field reads as 0.
			int tmpHorseNumber = 0;
			int tmpRefund = 0;
			int tmpPopularRanking = 0;

			// The length is checked in characters but fields are cut from encoded bytes; the two
			// line up only for single-byte characters such as digits and spaces.
			ExtractOperation extractOperation = new ExtractOperation(System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(data));
			// The fields are (start, length) pairs (1,2), (3,9) and (12,2); starting from 1 they
			// cover all 13 positions. This type has no combination to build, so nothing in this
			// block is caught.
			try
			{
				//馬番のデータから、馬番プロパティを取得します。
				int.TryParse(extractOperation.Extract(1, 2), out tmpHorseNumber);
				//払戻金[円]のデータから、払戻金[円]プロパティを取得します。
				int.TryParse(extractOperation.Extract(3, 9), out tmpRefund);
                //人気順位.ToStr()のデータから、人気順位プロパティを取得します。
				int.TryParse(extractOperation.Extract(12, 2), out tmpPopularRanking);
			}
			finally
			{
                //Extractクラスの後始末をします。
				extractOperation.Purge();
                // Purge sits in finally, so it runs even if an Extract call throws.
                extractOperation = null;
			}

			// Example: "03000000150 2" gives horse 3, refund 150 and popularity 2, since
			// int.TryParse accepts the leading space.
			this.horseNumber = tmpHorseNumber;
			this.refund = tmpRefund;
			this.popularRanking = tmpPopularRanking;
		}

		//--------------------------------------------------
		//プロパティ
		//--------------------------------------------------
        /// <summary>
        /// 馬番を取得または設定します。
        /// </summary>
		public int HorseNumber
		{
			get
			{
				return(this.horseNumber);
			}
			// Any int is accepted, including 0 and negatives.
			set
			{
				this.horseNumber = value;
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
        /// PlaceRefundContainerクラスの例外クラスです。
        /// </summary>
		public class Exceptions
		{
			/// <summary>
			/// Exceptions holds no state; it only groups the nested exception types.
			/// </summary>
			public Exceptions()
			{
			}

			/// <summary>
			/// PlaceRefundContainerクラスのExceptions基底クラスです。
			/// </summary>
			public class PlaceRefundExceptions : Exception
			{
				/// <summary>
				/// All of this container's errors derive from this base, so one catch clause covers
				/// them.
				/// </summary>
				public PlaceRefundExceptions()
				{
				}

				public PlaceRefundExceptions(string message) : base(message)
				{
				}
			}

			/// <summary>
			/// データ長が規定値と一致しません。
			/// </summary>
			public class DataLengthNotMatchException : Exceptions.PlaceRefundExceptions
			{
				public const string MESSAGE = "データ長が規定値と一致しません。";
			
				/// <summary>
				/// Without an argument, the fixed MESSAGE text is used.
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
