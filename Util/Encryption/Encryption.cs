/*
 * Turns a string into Base64 ciphertext and back with Triple DES. Both directions build the same
 * cipher from the caller's key: the key's UTF-8 bytes are hashed with MD5, and the 16-byte hash
 * becomes the cipher key.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Util.Encryption
{
    public class Encryption
    {
        #region Encrypt / Decrypt
        public static string Encrypt(string text, string key)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (TripleDES des = CreateCipher(key))
            using (ICryptoTransform transform = des.CreateEncryptor())
            {
                return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string Decrypt(string text, string key)
        {
            // Invalid Base64 throws before any cipher is built; a wrong key or altered data
            // usually fails on PKCS7 padding.
            byte[] data = Convert.FromBase64String(text);
            using (TripleDES des = CreateCipher(key))
            using (ICryptoTransform transform = des.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static TripleDES CreateCipher(string key)
        {
            TripleDES des = new TripleDESCryptoServiceProvider();
            using (MD5 md5 = new MD5CryptoServiceProvider())
            {
                des.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
            // ECB uses no IV, so equal text and key always give equal output, which lets Decrypt
            // rebuild the cipher from the key alone.
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            return des;
        }
        #endregion
    }
}
