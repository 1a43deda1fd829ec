/*
 * Holds a popularity rank together with a status telling whether the rank is real or why it is
 * missing. The string constructor parses the text. A number gives Normal with that rank. On any
 * parse failure, the character the text is filled with chooses the status, and the rank stays 0.
 */
using System;

namespace Caldavio.Code
{
	/// <summary>
	/// 人気順を扱うクラスです。
	/// </summary>
	public class FavoriteRankingClass
	{
        /// <summary>
        /// 無しあり、中止等を識別するための列挙型です。
        /// </summary>
        public enum EnumerationStatus
        {
            None = 0,
            Normal,						// 人気あり
            NoRegistry,					// 人気なし（未だ出馬表発表前）
            CancelBeforeRelease,		// 取り消し
            CancelAfterRelease			// 取消・失権（既に出馬表発表済み）
        };

        private FavoriteRankingClass.EnumerationStatus statusEnumeration;
        private int favoriteRanking;

        #region コンストラクタ
        public FavoriteRankingClass()
        {
        }

        public FavoriteRankingClass(FavoriteRankingClass.EnumerationStatus statusEnumeration, int favoriteRanking)
        {
            this.statusEnumeration = statusEnumeration;
            this.favoriteRanking = favoriteRanking;
        }

        public FavoriteRankingClass(string favoriteRankingString)
        {
            try
            {
                //数値に変換
                int favoriteRanking = System.Convert.ToInt32(favoriteRankingString);

                //人気順に登録
                this.favoriteRanking = favoriteRanking;

                //人気あり
                this.statusEnumeration = EnumerationStatus.Normal;
            }
            catch
            {
                //全部スペースの場合
                if (favoriteRankingString == new string(' ', favoriteRankingString.Length))
                {
                    // Every parse failure, overflow included, lands in the catch. Each test
                    // compares the text with a run of one repeated character of the same length,
                    // so "  " is NoRegistry.
                    this.statusEnumeration = EnumerationStatus.NoRegistry;
                }

                //全部'-'の場合
                else if (favoriteRankingString == new string('-', favoriteRankingString.Length))
                {
                    // The text "--", compared with new string('-', 2), gives CancelBeforeRelease.
                    this.statusEnumeration = EnumerationStatus.CancelBeforeRelease;
                }

                //全部'*'の場合
                else if (favoriteRankingString == new string('*', favoriteRankingString.Length))
                {
                    // The text "**" gives CancelAfterRelease.
                    this.statusEnumeration = EnumerationStatus.CancelAfterRelease;
                }

                //それ以外の場合は何かがおかしい
                else
                {
                    // Mixed text such as "1a" or "-*", or a number too large for int, falls
                    // through to None.
                    this.statusEnumeration = EnumerationStatus.None;
                }
            }
        }
        #endregion

        /// <summary>
        /// 人気の状態を取得/設定します。
        /// </summary>
        public FavoriteRankingClass.EnumerationStatus StatusEnumeration
        {
            get { return this.statusEnumeration; }
            set { this.statusEnumeration = value; }
        }

        /// <summary>
        /// 人気順を取得/設定します。
        /// </summary>
        public int FavoriteRanking
        {
            get { return this.favoriteRanking; }
            set { this.favoriteRanking = value; }
        }

	}
}
