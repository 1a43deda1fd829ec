using System;

namespace JVLinkOperation
{
	/// <summary>
	/// 競走条件を保持するクラスです。
	/// </summary>
	public class RaceConditionContainer
	{
		/// <summary>
		/// 例外クラス
		/// </summary>
		public class Exceptions
		{
			/// <summary>
			/// レース条件に関する例外クラス
			/// </summary>
			public class RaceConditionExceptions : Exception
			{ public RaceConditionExceptions() { } public RaceConditionExceptions(string message) : base(message) { } }
			/// <summary>
			/// レース条件Intの不正値に関する例外クラス
			/// </summary>
			public class RaceConditionIntInvalidException : RaceConditionExceptions
			{
				/// <summary>
				/// 例外定義文字列
				/// </summary>
				public const string MESSAGE = "指定されたraceConditionIntが不正です。";
				/// <summary>
				/// レース条件Int
				/// </summary>
				public RaceConditionIntInvalidException() : base(MESSAGE) { }
				/// <summary>
				///　例外定義文字列を受け取り、例外処理を実行
				/// </summary>
				/// <param name="message">例外定義文字列</param>
				public RaceConditionIntInvalidException(string message) : base(message) { }
			}
		}

		/// <summary>
		/// The code and the name are set separately. The setters can leave them out of step.
		/// </summary>
		private int raceConditionInt;
		private string raceConditionName;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RaceConditionContainer()
		{
		}
		/// <summary>
		/// 競走条件コードを受け取り、競走条件名を設定します。
		/// </summary>
		/// <param name="raceConditionInt"></param>
		public RaceConditionContainer(int raceConditionInt)
		{
			this.raceConditionInt = raceConditionInt;
			// The name is computed once, here. A later change to RaceConditionInt does not refresh
			// it.
			this.SetRaceConditionName(raceConditionInt);
		}
		/// <summary>
		/// 競走条件コードから競走条件名を求め、raceConditionNameにセットする。
		///　0:未設定
		///　1～99:万円以下
		///　100:一億円以下
		///　701:新馬
		///　702:未出走
		///　703:未勝利
		///　999:オープン
		/// </summary>
		/// <param name="raceConditionInt"></param>
		private void SetRaceConditionName(int raceConditionInt)
		{
			// Any code not listed throws RaceConditionIntInvalidException.
			switch (raceConditionInt)
			{
				case 0: this.raceConditionName = "未設定"; break;
				case 701: this.raceConditionName = "新馬"; break;
				case 702: this.raceConditionName = "未出走"; break;
				case 703: this.raceConditionName = "未勝利"; break;
				case 999: this.raceConditionName = "オープン"; break;
				default:
					//万円以下ならば
					if (raceConditionInt >= 1 && raceConditionInt <= 99)
					{
						// Example: code 5 becomes 500, giving the label 500万円以下.
						int price = raceConditionInt * 100;
						this.raceConditionName = price.ToString() + "万円以下";
					}
					//一億円以下ならば
					else if (raceConditionInt == 100) { this.raceConditionName = "一億円以下"; }
					//各該当するraceConditionIntないとthrow文でエラーメッセージを投げます。
					else
						throw new RaceConditionContainer.Exceptions.RaceConditionIntInvalidException("指定されたraceConditionIntが不正です。指定されたraceConditionInt：" + raceConditionInt.ToString());
					break;
			}
		}
		/// <summary>
		/// 競走条件名を返します。
		/// </summary>
		/// <returns>競走条件名</returns>
		public override string ToString()
		{
			// After the parameterless constructor this returns null.
			return raceConditionName;
		}
		/// <summary>
		/// 競走条件コード取得・設定メンバ変数です。
		/// </summary>
		public int RaceConditionInt
		{
			set
			{
				raceConditionInt = value;
			}
			get
			{
				return raceConditionInt;
			}
		}
		/// <summary>
		/// 競走条件名称
		/// raceConditionNameを取得・設定します。
		/// </summary>
		public string RaceConditionName
		{
			get { return raceConditionName; }
			set { raceConditionName = value; }
		}
	}
}
