using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace WebClient.Security
{
    /// <summary>
    /// Reversible encryption of the fax password, keyed by the user name: AES with a key derived
    /// from the user name, a random IV in front of the cipher text, all as Base64 text.
    /// </summary>
    public static class Secure
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("FXClient.Secure");

        public static string FXCEncrypt(string text, string key)
        {
            using (Aes aes = Create(key))
            using (MemoryStream output = new MemoryStream())
            {
                output.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    crypto.Write(plain, 0, plain.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static string FXCDecrypt(string cipher, string key)
        {
            byte[] data = Convert.FromBase64String(cipher);
            using (Aes aes = Create(key))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes Create(string key)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(key, Salt, 1000))
            {
                aes.Key = derived.GetBytes(32);
            }
            return aes;
        }
    }
}
