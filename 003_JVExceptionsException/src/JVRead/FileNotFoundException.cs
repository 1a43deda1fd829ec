/*
 * Exception type for JVRead/JVGets result -503, a file to read that is missing or in use, derived
 * from JVReadExceptionsClass.
 */
namespace JVExceptions.Exception.JVRead
{
    /// <summary>
    /// JVRead/JVGets に -503 を返しました
    /// </summary>
    public class FileNotFoundException : JVReadExceptionsClass
    {
        /// <summary>
        /// Shares its name with System.IO.FileNotFoundException, so code that imports both
        /// namespaces must qualify it.
        /// </summary>
        public const int returnCode = -503;

        public const string MESSAGE =
            "-503 : ファイルが見つからない\r\n\r\n"
            + "JVOpenからJVRead/JVGetsまでの間に読み出すべきファイルが削除された、または該当ファイルが使用中と思われます。JVOpenからやりなおせば解消しますが、削除された原因を除去する必要があります。";

        public FileNotFoundException()
            : base(MESSAGE)
        { }

        public FileNotFoundException(string message)
            : base(message)
        { }
    }
}
