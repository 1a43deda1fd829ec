/*
 * Encrypts strings into Base64 ciphertext and back with the framework's Rijndael implementation,
 * using a key and IV kept in shared fields. Both Encrypt and Decrypt read these fields, so Key and
 * Iv must be set, by constructor or property, before either runs. A round trip also needs the same
 * pair for both calls.
 */
using System;
using System.Linq;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using System.IO;

namespace CryptographyDll
{
    public class CryptographyClass
    {
        private byte[] key;
        private byte[] iv;

        public byte[] Key { get => key; set => key = value; }
        public byte[] Iv { get => iv; set => iv = value; }

        public CryptographyClass()
        {
        }
        public CryptographyClass(byte[] key, byte[] iv)
        {
            Key = key;
            Iv = iv;
        }

        public string Encrypt(string plainText)
        {
            byte[] encrypted;
            // The text is encoded as UTF-16, so Decrypt must decode with the same encoding.
            byte[] plainBytes = Encoding.Unicode.GetBytes(plainText);

            var cryptoProvider = new RijndaelManaged();

            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, cryptoProvider.CreateEncryptor(key, iv), CryptoStreamMode.Write))
                {
                    cs.Write(plainBytes, 0, plainBytes.Length);
                    // Closing the CryptoStream flushes the final padded block into ms, so reading
                    // ms before this would lose it.
                    cs.Close();
                }
                encrypted = ms.ToArray();
                ms.Close();
            }
            return Convert.ToBase64String(encrypted);
        }

        public string Decrypt(string encryptedText)
        {
            string plainText = "";

            // A null input returns an empty string instead of throwing.
            if (encryptedText != null)
            {
                byte[] encryptedMessageBytes = Convert.FromBase64String(encryptedText);

                var cryptoProvider = new RijndaelManaged();

                byte[] decrypted;
                using (var ms = new MemoryStream())
                {
                    // The decryptor also runs in write mode: ciphertext is pushed through it, and
                    // plaintext collects in ms.
                    using (var cs = new CryptoStream(ms, cryptoProvider.CreateDecryptor(key, iv), CryptoStreamMode.Write))
                    {
                        cs.Write(encryptedMessageBytes, 0, encryptedMessageBytes.Length);
                        // Closing flushes the last block and removes its padding before ms is
                        // read.
                        cs.Close();
                    }
                    decrypted = ms.ToArray();
                    ms.Close();
                }
                plainText = Encoding.Unicode.GetString(decrypted);
            }
            return plainText;
        }
    }
}
