/*
 * Encrypts and decrypts strings with AES, rebuilding the same key and IV each time from the
 * password through PBKDF2 with a fixed salt and 1000 iterations. Text is UTF-8 and ciphertext is
 * Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace カテゴリページ更新君
{
    /// <summary>
    /// 設定ファイル・書出しファイルの暗号化（AES、パスワードから鍵を作り、Base64で返す）
    /// </summary>
    class 暗号化
    {
        private static readonly byte[] salt = Encoding.UTF8.GetBytes("カテゴリページ更新君");

        public static string EncryptString(string sourceString, string password)
        {
            using (Aes aes = 作成(password))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] strBytes = Encoding.UTF8.GetBytes(sourceString);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(strBytes, 0, strBytes.Length));
            }
        }

        public static string DecryptString(string sourceString, string password)
        {
            using (Aes aes = 作成(password))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] strBytes = Convert.FromBase64String(sourceString);
                // A wrong password usually fails the padding check and throws
                // CryptographicException; non-Base64 input throws FormatException.
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(strBytes, 0, strBytes.Length));
            }
        }

        /// <summary>
        /// パスワードから鍵と初期化ベクタを作る
        /// </summary>
        private static Aes 作成(string password)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(password, salt, 1000))
            {
                // Key bytes come first and IV bytes next from one derived stream (32 then 16 with
                // the default 256-bit key and 128-bit block); changing the order breaks decryption
                // of existing data.
                aes.Key = deriveBytes.GetBytes(aes.KeySize / 8);
                aes.IV = deriveBytes.GetBytes(aes.BlockSize / 8);
            }
            return aes;
        }
    }
}
