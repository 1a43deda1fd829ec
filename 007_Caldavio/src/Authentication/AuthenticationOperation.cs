/*
 * Reports the data delivery edition as present purely when a marker file of that name exists in
 * the application's startup folder, and never reads its contents.
 */
using System.IO;
using System.Windows.Forms;

namespace Caldavio.Authentication
{
    /// <summary>
    /// 購入用の認証処理
    /// </summary>
    internal class AuthenticationOperation
    {
        /// <summary>
        /// Athene認証を行う。
        /// </summary>
        /// <returns>認証結果（認証に成功すればtrue、失敗すればfalse）</returns>
        public static bool CheckAtheneEdition()
        {
            bool result = false;

            // データ配信エディションファイル
            string editionFilePath = Path.Combine(Application.StartupPath, "KAMUI_DATA_DELIVERY_EDITION.dat");

            // Existence alone decides, so an empty file also counts.
            if (File.Exists(editionFilePath))
            {
                result = true;
            }

            return result;
        }
    }
}
