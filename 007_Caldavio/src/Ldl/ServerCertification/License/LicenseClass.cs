/*
 * Holds license state in process-wide static properties that any code can set; until set, they are
 * null, false and DateTime.MinValue.
 */
using System;

namespace Ldl.ServerCertification.License
{
    /// <summary>
    /// ライセンスサーバーが認めた利用者のID、馬券種別ごとの利用可否と起動日時を保持するクラスです。
    /// </summary>
    public static class LicenseClass
    {
        public static string Id { get; set; }
        public static bool IsBracketQuinella { get; set; }
        public static bool IsQuinella { get; set; }
        public static bool IsPlace { get; set; }
        public static bool IsTrio { get; set; }
        public static DateTime StartDateTime { get; set; }
    }
}
