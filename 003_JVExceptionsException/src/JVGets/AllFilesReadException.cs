/*
 * Exception for JVRead/JVGets code 0, meaning all data obtained by JVOpen has been read and
 * reading should stop.
 */
namespace JVExceptions.Exception.JVGets
{
    /// <summary>
    /// JVRead/JVGets に 0 を返しました
    /// </summary>
    public class AllFilesReadException : JVGetsExceptionsClass
    {
        /// <summary>
        /// Code 0 is also the normal code of JVClose and JVFileDelete; its meaning depends on which
        /// call returned it.
        /// </summary>
        public const int returnCode = 0;

        public const string MESSAGE = 
            "0 : 全ファイル読み込み終了(EOF)\r\n\r\n"
            + "JVOpenで取得した全てのデータの終わりを示しています。読み込み処理を終了してください。";

        public AllFilesReadException()
            : base(MESSAGE)
        { }

        public AllFilesReadException(string message)
            : base(message)
        { }
    }
}
