/*
 * Card numbers go to Base64 text and back with AES. Both methods derive the same key from the key
 * text, so decryption needs the exact text used for encryption.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>Encrypts stored card numbers: AES with a key made from the given text, the IV ahead of the
    /// cipher text, in Base64.</summary>
    public class Encryption
    {
        static Aes Cipher(string key)
        {
            var aes = Aes.Create();
            using (var sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            return aes;
        }

        public string EncryptData(string key, string plainText)
        {
            using (var aes = Cipher(key))
            using (var output = new MemoryStream())
            {
                output.Write(aes.IV, 0, aes.IV.Length);
                // Disposing the CryptoStream writes the final padded block, so output is read only
                // after this block closes.
                using (var stream = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(plainText);
                    stream.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public string DecryptData(string key, string cipherText)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (var aes = Cipher(key))
            {
                // 16 is the AES block size and the length of the IV that EncryptData writes first;
                // input shorter than that, or made with another key, fails here or while reading.
                byte[] iv = new byte[16];
                Array.Copy(data, iv, 16);
                aes.IV = iv;
                using (var stream = new CryptoStream(new MemoryStream(data, 16, data.Length - 16), aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (var reader = new StreamReader(stream, Encoding.UTF8))
                    return reader.ReadToEnd();
            }
        }
    }
}
