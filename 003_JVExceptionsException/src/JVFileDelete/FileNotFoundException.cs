/*
 * Exception for JVFileDelete's return code -503, whose message says the file is already gone and
 * processing can simply continue.
 */
namespace JVExceptions.Exception.JVFileDelete
{
    /// <summary>
    /// JVFileDelete に -503 を返しました
    /// </summary>
    public class FileNotFoundException : JVFileDeleteExceptionsClass
    {
        public const int returnCode = -503;

        public const string MESSAGE = 
            "-503 : ファイルが見つからない\r\n\r\n"
            + "指定されたファイルがみつかりません。他のソフトから削除された可能性があります。ファイルの削除が目的ですから、そのまま処理を続行してください。";

        public FileNotFoundException()
            : base(MESSAGE)
        { }

        public FileNotFoundException(string message)
            : base(message)
        { }
    }
}
