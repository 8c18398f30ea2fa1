using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DWCrypto
{
    /// <summary>
    /// AES encryption of short texts with a key string. The key and IV are derived from the key
    /// string and a random salt, which is stored in front of the cipher text; the result is Base64.
    /// </summary>
    public class AESEncrypt
    {
        private const int SALT_SIZE = 16;
        private const int ITERATIONS = 10000;

        public string Encrypt(string key, string text)
        {
            byte[] salt = new byte[SALT_SIZE];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);
            using (Aes aes = createAes(key, salt))
            using (var ms = new MemoryStream())
            {
                ms.Write(salt, 0, salt.Length);
                using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
                    cs.Write(plain, 0, plain.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public string Decrypt(string key, string text)
        {
            byte[] data = Convert.FromBase64String(text);
            byte[] salt = new byte[SALT_SIZE];
            Array.Copy(data, salt, SALT_SIZE);
            using (Aes aes = createAes(key, salt))
            using (var ms = new MemoryStream(data, SALT_SIZE, data.Length - SALT_SIZE))
            using (var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
            using (var reader = new StreamReader(cs, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static Aes createAes(string key, byte[] salt)
        {
            var derive = new Rfc2898DeriveBytes(key, salt, ITERATIONS);
            Aes aes = Aes.Create();
            aes.Key = derive.GetBytes(32);
            aes.IV = derive.GetBytes(16);
            return aes;
        }
    }
}
