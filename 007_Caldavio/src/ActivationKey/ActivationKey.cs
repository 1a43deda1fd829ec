/*
 * Holds an activation key made of three hyphen-separated parts, checks it against two checksums
 * derived from the first part, and stores it encrypted in a Shift_JIS text file in a folder under
 * the roaming application data directory. Text enters through the string constructor,
 * ActivationKeyText or Load, and each of these splits it with ExtractActivationKey. ToString joins
 * the parts again for ActivationKeyText and Save. Verify requires the second part to equal
 * ComputeCheckSum1 of the first part and the third part to equal ComputeCheckSum2 of it. Failures
 * while parsing, loading or saving surface as ActivationKeyInvalidException.
 */
using System;
using System.IO;
using System.Text;
using Caldavio.Cryptography;

namespace Caldavio.ActivationKey
{
    /// <summary>
    /// アクティベーションキーを管理します。
    /// </summary>
    internal class ActivationKey
    {
        /// <summary>
        /// ファイル名
        /// </summary>
        internal const string FILE_NAME = "AK.dat";

        /// <summary>
        /// アクティベーションキーの検証に失敗した際の例外.
        /// </summary>
        internal class ActivationKeyInvalidException : ApplicationException
        {
            /// <summary>
            /// <see cref="ActivationKeyInvalidException"/> class の新しいインスタンスを初期化する。
            /// </summary>
            internal ActivationKeyInvalidException()
            {
            }

            /// <summary>
            /// <paramref name="errorMessage"/> に指定した文字列を使用して 
            /// <see cref="ActivationKeyInvalidException"/> class の新しいインスタンスを初期化する。
            /// </summary>
            /// <param name="errorMessage">発生した例外を記述するエラーメッセージ。</param>
            internal ActivationKeyInvalidException(string errorMessage) : base(errorMessage)
            {
            }
        }

        /// <summary>
        /// アクティベーションキーが保存されていない際の例外.
        /// </summary>
        internal class ActivationKeyNotSavedException : ApplicationException
        {
            /// <summary>
            /// <see cref="ActivationKeyNotSavedException"/> class の新しいインスタンスを初期化する。
            /// </summary>
            internal ActivationKeyNotSavedException()
            {
            }

            /// <summary>
            /// <paramref name="errorMessage"/> に指定した文字列を使用して 
            /// <see cref="ActivationKeyNotSavedException"/> class の新しいインスタンスを初期化する。
            /// </summary>
            /// <param name="errorMessage">発生した例外を記述するエラーメッセージ。</param>
            internal ActivationKeyNotSavedException(string errorMessage) : base(errorMessage)
            {
            }
        }

        /// <summary>フォルダ名</summary>
        internal static readonly string FOLDER_NAME = "kamui";
        /// <summary>フォルダパス</summary>
        internal static readonly string FOLDER_PATH =
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), FOLDER_NAME);
        /// <summary>ファイルパス</summary>
        internal static readonly string FILE_PATH =
            System.IO.Path.Combine(FOLDER_PATH, FILE_NAME);

        /// <summary>アクティベーションキー</summary>
        private string activationKey1;
        /// <see cref="activationKey1"/> に関するプロパティ
        internal string ActivationKey1
        {
            get { return activationKey1; }
            set { activationKey1 = value; }
        }

        /// <summary>アクティベーションキー</summary>
        private string activationKey2;
        /// <see cref="activationKey2"/> に関するプロパティ
        internal string ActivationKey2
        {
            get { return activationKey2; }
            set { activationKey2 = value; }
        }

        /// <summary>アクティベーションキー</summary>
        private string activationKey3;
        /// <see cref="activationKey3"/> に関するプロパティ
        internal string ActivationKey3
        {
            get { return activationKey3; }
            set { activationKey3 = value; }
        }

        /// <summary>
        /// アクティベーションキー文字列
        /// </summary>
        internal string ActivationKeyText
        {
            // Reading joins the parts through ToString and writing splits through
            // SetActivationKey, so a value with fewer than two hyphens throws
            // ActivationKeyInvalidException and leaves the current parts as they were.
            get { return ToString(); }
            set { SetActivationKey(value); }
        }

        /// <summary>
        /// <see cref="ActivationKey"/> class の新しいインスタンスを初期化する。
        /// </summary>
        internal ActivationKey()
        {
        }

        /// <summary>
        /// <paramref name="activationKey"/> に指定した文字列を使用して 
        /// <see cref="ActivationKey"/> class の新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="activationKey">アクティベーションキー文字列</param>
        internal ActivationKey(string activationKey)
        {
            // Parses the text at once, so malformed input makes construction throw
            // ActivationKeyInvalidException.
            SetActivationKey(activationKey);
        }

        /// <summary>
        /// 個別要素を使用して <see cref="ActivationKey"/> class の新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="activationKey1">アクティベーションキー1</param>
        /// <param name="activationKey2">アクティベーションキー2</param>
        /// <param name="activationKey3">アクティベーションキー3</param>
        internal ActivationKey(string activationKey1, string activationKey2, string activationKey3)
        {
            // The parts are stored as given, with no length or checksum check; call Verify to test
            // them.
            SetActivationKey(activationKey1, activationKey2, activationKey3);
        }

        /// <summary>
        /// a-b-c の文字列を生成する。
        /// </summary>
        /// <returns>文字列 a-b-c</returns>
        public override string ToString()
        {
            // Null parts concatenate as empty strings, so an instance built with the parameterless
            // constructor yields "--", which splits back into three empty parts.
            return activationKey1 + "-" + activationKey2 + "-" + activationKey3;
        }

        /// <summary>
        /// <see cref="FILE_PATH"/> から情報を読み込む。
        /// </summary>
        internal void Load()
        {
            try
            {
                // Stops before any reading when the file is absent, but the bare catch below
                // rewraps this exception like every other failure.
                if (!File.Exists(FILE_PATH))
                {
                    throw new ActivationKeyNotSavedException("アクティベーションキーが保存されていません。");
                }

                // ファイルから暗号化され保存されたキーを読み込む
                string fileString;
                // Shift_JIS is used both here and in Save, so the text is read back with the
                // encoding it was written in.
                using (StreamReader sr = new StreamReader(FILE_PATH, Encoding.GetEncoding("shift_jis")))
                {
                    fileString = sr.ReadToEnd();
                }

                // 復号化
                CryptographyDll.CryptographyClass cc = new CryptographyDll.CryptographyClass(Cryptography.Key.RIJNDAEL_KEY, Cryptography.Key.RIJNDAEL_IV);
                // The cipher object is built from the same key and IV pair as in Save, and the
                // decrypted text is expected in the a-b-c form that ToString produces.
                string decode = cc.Decrypt(fileString);

                // アクティベーションキーを解析する
                SetActivationKey(decode);
            }
            catch
            {
                // Any exception from the try block, whatever its type, leaves Load as this
                // exception with a fixed message, and the original exception is not kept as an
                // inner exception.
                throw new ActivationKeyInvalidException("アクティベーションキーロード中にエラーが発生しました。");
            }
        }

        /// <summary>
        /// <see cref="FILE_PATH"/> ファイルにアクティベーションキーを暗号化して保存する。
        /// </summary>
        internal void Save()
        {
            try
            {
                // The text encrypted is the joined a-b-c form, which is the same form Load passes
                // to SetActivationKey after decrypting.
                string activationKey = this.ToString();

                // 暗号化する
                CryptographyDll.CryptographyClass cc = new CryptographyDll.CryptographyClass(Caldavio.Cryptography.Key.RIJNDAEL_KEY, Caldavio.Cryptography.Key.RIJNDAEL_IV);
                string encode = cc.Encrypt(activationKey);

                // ファイルに書き込む
                using (StreamWriter sw = new StreamWriter(FILE_PATH, false, Encoding.GetEncoding("shift_jis")))
                {
                    // The writer was opened with append set to false, so an existing file is
                    // overwritten with the new ciphertext rather than extended.
                    sw.Write(encode);
                }
            }
            catch
            {
                // Any failure in joining, encrypting or writing is rethrown as
                // ActivationKeyInvalidException with a fixed message.
                throw new ActivationKeyInvalidException("アクティベーションキー保存中にエラーが発生しました。");
            }
        }

        /// <summary>
        /// アクティベーションキーを各項目に分解して格納する。
        /// </summary>
        /// <param name="activationKey">アクティベーションキー文字列</param>
        private void SetActivationKey(string activationKey)
        {
            string activationKey1;
            string activationKey2;
            string activationKey3;

            // Parsing into locals first means the fields change only when all three parts were
            // extracted, and on failure the exception leaves the instance untouched.
            ExtractActivationKey(activationKey, out activationKey1, out activationKey2, out activationKey3);

            this.activationKey1 = activationKey1;
            this.activationKey2 = activationKey2;
            this.activationKey3 = activationKey3;
        }

        /// <summary>
        /// アクティベーションキーを個別要素に格納する。
        /// </summary>
        /// <param name="activationKey1">アクティベーションキー1</param>
        /// <param name="activationKey2">アクティベーションキー2</param>
        /// <param name="activationKey3">アクティベーションキー3</param>
        private void SetActivationKey(string activationKey1, string activationKey2, string activationKey3)
        {
            // Assigns the three parts directly without checking them, and null values are kept as
            // null.
            this.activationKey1 = activationKey1;
            this.activationKey2 = activationKey2;
            this.activationKey3 = activationKey3;
        }

        /// <summary>
        /// 文字列としてのアクティベーションキーを分解する。
        /// アクティベーションキーは区切り文字によって要素が分かれている。
        /// </summary>
        /// <param name="activationKey">アクティベーションキー文字列</param>
        /// <param name="activationKey1">アクティベーションキー１</param>
        /// <param name="activationKey2">アクティベーションキー２</param>
        /// <param name="activationKey3">アクティベーションキー３</param>
        /// <exception cref="ActivationKeyInvalidException">アクティベーションキーが不正だった場合。</exception>
        private static void ExtractActivationKey(string activationKey, out string activationKey1, out string activationKey2, out string activationKey3)
        {
            try
            {
                // Splitting on '-' turns "a-b-c" into three parts. "a-b" has only two, so parts[2]
                // throws IndexOutOfRangeException, while "a-b-c-d" yields a, b and c and ignores
                // the rest.
                string[] parts = activationKey.Split('-');
                activationKey1 = parts[0];
                activationKey2 = parts[1];
                activationKey3 = parts[2];
            }
            catch
            {
                // A null input, which fails at Split, and input with fewer than three parts both
                // end here.
                throw new ActivationKeyInvalidException("アクティベーションキーの抽出に失敗しました。");
            }
        }

        /// <summary>
        /// アクティベーションキーを検証する。
        /// </summary>
        /// <returns>検証OK:true,検証NG:false</returns>
        internal bool Verify()
        {
            return Verify(activationKey1, activationKey2, activationKey3);
        }

        /// <summary>
        /// アクティベーションキーを検証する。
        /// </summary>
        /// <param name="activationKey">アクティベーションキー</param>
        /// <returns>検証OK:true,検証NG:false</returns>
        internal static bool Verify(string activationKey)
        {
            string key1;
            string key2;
            string key3;

            // Malformed text throws ActivationKeyInvalidException here instead of returning false.
            ExtractActivationKey(activationKey, out key1, out key2, out key3);

            return Verify(key1, key2, key3);
        }

        /// <summary>
        /// アクティベーションキーを検証する。
        /// </summary>
        /// <param name="activationKey1">アクティベーションキー1</param>
        /// <param name="activationKey2">アクティベーションキー2</param>
        /// <param name="activationKey3">アクティベーションキー3</param>
        /// <returns>検証OK:true,検証NG:false</returns>
        internal static bool Verify(string activationKey1, string activationKey2, string activationKey3)
        {
            // Both checksums come from the first part alone. ComputeCheckSum1 throws
            // FormatException when that part holds a non-digit, so Verify can throw instead of
            // returning false.
            bool result = true;

            // チェックサム値1を算出する
            string checksum1 = ComputeCheckSum1(activationKey1);

            // チェックサム値2を算出する
            string checksum2 = ComputeCheckSum2(activationKey1);

            // Comparison is ordinal string equality, so the zero padding matters: for a first part
            // of "12" the second part must be "0249", and "249" fails.
            if (activationKey2 != checksum1)
            {
                result = false;
            }

            // Both comparisons run even after the first one fails, and either mismatch alone makes
            // the result false.
            if (activationKey3 != checksum2)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// チェックサム値その1を算出する
        /// </summary>
        /// <param name="data">チェックサム演算データソース</param>
        /// <returns>チェックサム値（4桁。0000-9999）</returns>
        internal static string ComputeCheckSum1(string data)
        {
            string result;

            string sourceData = data;

            long sourceSum = 0;

            // 一桁づつ数値変換して加算する
            for (int i = 0; i < sourceData.Length; i++)
            {
                // Each character is parsed on its own, so any character other than 0-9, such as a
                // letter or '-', makes Convert.ToInt64 throw FormatException, which is not caught
                // here. An empty string skips the loop and gives a sum of 0.
                long charValue = Convert.ToInt64(sourceData.Substring(i, 1));
                sourceSum = sourceSum + charValue;
            }

            // 加算結果を何らかのラッピングをする
            string wrappedResult = ((int)sourceSum * 83).ToString();

            // 加算結果を4桁にする
            int zeroFillLength = 4 - wrappedResult.Length;

            // Left-pads the product of the sum and 83 to four characters. Digits summing to 3, as
            // in "12", give 249 and then "0249", and an empty input gives "0000". A product of
            // five or more digits is returned unpadded and longer than four characters, but twelve
            // digits sum to at most 108, and 108 × 83 = 8964.
            for (int i = 0; i < zeroFillLength; i++)
            {
                wrappedResult = "0" + wrappedResult;
            }

            result = wrappedResult;

            return result;
        }

        /// <summary>
        /// チェックサム値その2を算出する
        /// </summary>
        /// <param name="data">チェックサム演算データソース</param>
        /// <returns>チェックサム値（3桁。000-255）</returns>
        internal static string ComputeCheckSum2(string data)
        {
            string result;

            int checksum = 0;

            for (int i = 0; i < data.Length; i++)
            {
                // Adds the UTF-16 code of each character, not its digit value, so '1' adds 49 and
                // '2' adds 50, and letters are accepted here.
                checksum = checksum + data[i];
            }

            // Keeping the low eight bits gives 0-255: "12" sums to 99 and stays 99, while a sum of
            // 624 becomes 624 - 512 = 112.
            checksum = checksum & 0xFF;

            // The "000" format pads to exactly three digits, so 99 becomes "099".
            result = checksum.ToString("000");

            return result;
        }

    }
}
