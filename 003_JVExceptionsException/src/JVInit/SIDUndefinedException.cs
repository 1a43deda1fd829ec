/*
 * Exception for JVInit code -101, the case where no sid was set.
 */
namespace JVExceptions.Exception.JVInit
{
    /// <summary>
    /// JVInit に -101 を返しました
    /// </summary>
    public class SIDUndefinedException : JVInitExceptionsClass
    {
        public const int returnCode = -101;

        /// <summary>
        /// The guidance points to checking that the sid parameter actually reaches JVLink.
        /// </summary>
        public const string MESSAGE = 
            "-101 : sidが設定されていない\r\n\r\n"
            + "sidパラメータの渡し方に問題があると思われます。サンプルプログラム等を参照し、正しくパラメータがJVLinkに渡っているか確認してください。";

        public SIDUndefinedException()
            : base(MESSAGE)
        { }

        public SIDUndefinedException(string message)
            : base(message)
        { }

    }
}
