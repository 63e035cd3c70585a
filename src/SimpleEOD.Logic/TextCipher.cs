/*
 * Encrypts and decrypts strings with AES under one key derived from a pass phrase and salt, so two
 * instances built from the same pair read each other's output.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SimpleEOD.Logic
{
    public class TextCipher
    {
        private byte[] key;

        public TextCipher(string _pass_phrase, string _salt)
        {
            // Rfc2898DeriveBytes with 10000 iterations turns the pass phrase into 32 bytes, an
            // AES-256 key; changing the count, salt or length makes earlier cipher texts
            // unreadable.
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(_pass_phrase, Encoding.UTF8.GetBytes(_salt), 10000))
            {
                key = derive.GetBytes(32);
            }
        }

        //base64 of a random IV followed by the AES cipher text
        public string Encrypt(string _plain_text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                // A fresh IV per call means the same text encrypts differently each time.
                aes.GenerateIV();

                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(_plain_text);
                        cs.Write(bytes, 0, bytes.Length);
                    }
                    // ToArray runs after the CryptoStream is disposed, since disposing it writes
                    // the final padded block; three bytes of text give 16 IV bytes plus one
                    // 16-byte block, 44 base64 characters.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        //reads what Encrypt made
        public string Decrypt(string _cipher_text)
        {
            byte[] bytes = Convert.FromBase64String(_cipher_text.Trim());

            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                // BlockSize is 128 bits, so the IV is the first 16 bytes; input shorter than that
                // makes Array.Copy throw.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(bytes, iv, iv.Length);
                aes.IV = iv;

                using (MemoryStream ms = new MemoryStream(bytes, iv.Length, bytes.Length - iv.Length))
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (StreamReader sr = new StreamReader(cs, Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }
}
