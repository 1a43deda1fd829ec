/*
 * Loads the program's settings from Settings.xml in the data folder using XmlSerializer. Load
 * replaces the held SettingClass either with a newly built default or with the deserialized file,
 * and Setting returns that same instance. SettingClass nests the IPatClass login strings and the
 * BetSettingClass flag. Their field initialisers supply the values for a missing file and for any
 * element the file leaves out. Until Load runs, Setting holds defaults.
 */
using System.IO;
using System.Xml.Serialization;
using Ldl.Path;

namespace Caldavio.Setting
{
    /// <summary>
    /// 設定を扱うクラスです。データフォルダの設定ファイル（XML）から読み込み、
    /// ファイルがなければ既定値（空文字列、false）です。
    /// </summary>
    public class Settings
    {
        /// <summary>設定ファイルのパス</summary>
        public static readonly string FILE_PATH = Path.Combine(PathsClass.DataFolder, "Settings.xml");

        /// <summary>
        /// Starts as defaults, so Setting is never null even if Load is never called.
        /// </summary>
        private SettingClass setting = new SettingClass();

        /// <summary>
        /// 設定ファイルを読み込みます。
        /// </summary>
        public void Load()
        {
            if (File.Exists(FILE_PATH) == false)
            {
                // A new object rather than a reset, so values from an earlier Load are dropped
                // once the file is gone.
                setting = new SettingClass();
                return;
            }
            using (StreamReader sr = new StreamReader(FILE_PATH))
            {
                // The root element must be SettingClass, as the test file writes; input that is
                // not such XML makes Deserialize throw InvalidOperationException.
                setting = (SettingClass)new XmlSerializer(typeof(SettingClass)).Deserialize(sr);
            }
        }

        /// <summary>設定</summary>
        public SettingClass Setting
        {
            get { return setting; }
        }
    }

    /// <summary>
    /// 設定ファイルの内容です。
    /// </summary>
    public class SettingClass
    {
        private IPatClass iPat = new IPatClass();
        private BetSettingClass betSetting = new BetSettingClass();

        /// <summary>投票サイトのログイン情報</summary>
        public IPatClass IPat
        {
            get { return iPat; }
            set { iPat = value; }
        }

        /// <summary>投票の設定</summary>
        public BetSettingClass BetSetting
        {
            get { return betSetting; }
            set { betSetting = value; }
        }
    }

    /// <summary>
    /// 投票サイトのログイン情報です。
    /// </summary>
    public class IPatClass
    {
        /// <summary>
        /// Empty strings rather than null, so readers get "" for any login field the file omits.
        /// </summary>
        private string iNetId = "";
        private string affiliateNumber = "";
        private string password = "";
        private string pars = "";

        /// <summary>INET-ID</summary>
        public string INetId { get { return iNetId; } set { iNetId = value; } }
        /// <summary>加入者番号</summary>
        public string AffiliateNumber { get { return affiliateNumber; } set { affiliateNumber = value; } }
        /// <summary>暗証番号</summary>
        public string Password { get { return password; } set { password = value; } }
        /// <summary>P-ARS番号</summary>
        public string PARS { get { return pars; } set { pars = value; } }
    }

    /// <summary>
    /// 投票の設定です。
    /// </summary>
    public class BetSettingClass
    {
        /// <summary>
        /// False unless the file has a DoMoreTicketsAdd element saying true.
        /// </summary>
        private bool doMoreTicketsAdd;

        /// <summary>分析結果の候補をさらに追加するかどうか</summary>
        public bool DoMoreTicketsAdd { get { return doMoreTicketsAdd; } set { doMoreTicketsAdd = value; } }
    }
}
