/*
 * Exception for JVRead/JVGets code -1, which the message calls no error but the end of one
 * physical file.
 */
namespace JVExceptions.Exception.JVGets
{
    /// <summary>
    /// JVRead/JVGets に -1 を返しました
    /// </summary>
    public class FileChangedException : JVGetsExceptionsClass
    {
        public const int returnCode = -1;

        /// <summary>
        /// The buffer holds no data for this code, so the caller is told to keep reading.
        /// </summary>
        public const string MESSAGE = 
            "-1 : ファイル切り替わり\r\n\r\n"
            + "エラーではありません。物理ファイルの終わりを示しています。バッファーにはデータが返されませんのでそのまま読み込み処理を続行してください。";

        public FileChangedException()
            : base(MESSAGE)
        { }

        public FileChangedException(string message)
            : base(message)
        { }
    }
}
