/*
 * Encrypts and decrypts strings with AES, deriving both the key and the IV through
 * Rfc2898DeriveBytes (PBKDF2) from the same built-in password and salt, so Encrypt and Decrypt
 * arrive at identical parameters without sharing any state. Encrypt turns UTF-16 text into Base64
 * ciphertext, and Decrypt reverses it. The two must keep the same password, salt, text encoding
 * and derivation order, or existing ciphertext can no longer be read.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace jalraren.Helper
{
    public class CryptoService
    {
        public static string Encrypt(string clearText)
        {
            string key = "<ENCRYPTION_KEY>";
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
            using (Aes encryptor = Aes.Create())
            {
                var iv = Encoding.UTF8.GetBytes("<SALT_PLACEHOLDER>");

                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(key, /* salt */ iv);
                // The first 32 derived bytes become the 256-bit key and the next 16 bytes the IV.
                // Each GetBytes call continues the same output stream, so swapping these two lines
                // changes both values.
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearBytes, 0, clearBytes.Length);
                        // Closing flushes the final padded block into ms, which must happen before
                        // ms.ToArray reads the result.
                        cs.Close();
                    }
                    clearText = Convert.ToBase64String(ms.ToArray());
                }
            }
            return clearText;
        }
        public static string Decrypt(string cipherText)
        {
            string key = "<ENCRYPTION_KEY>";
            // Puts back '+' characters that become spaces when Base64 text travels through a URL
            // query string; without this, such input fails in FromBase64String.
            cipherText = cipherText.Replace(" ", "+");
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (Aes encryptor = Aes.Create())
            {
                var iv = Encoding.UTF8.GetBytes("<SALT_PLACEHOLDER>");
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(key, /* salt */ iv);
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(cipherBytes, 0, cipherBytes.Length);
                        // A wrong key or corrupted ciphertext fails the padding check here and
                        // throws CryptographicException rather than returning garbage text.
                        cs.Close();
                    }
                    // Decodes as UTF-16 to match the Encoding.Unicode used in Encrypt.
                    cipherText = Encoding.Unicode.GetString(ms.ToArray());
                }
            }
            return cipherText;
        }
    }
}
