/*
 * Encrypts a string with DES into Base64 and decrypts it back, using the bytes of
 * Encryption.GetEncryptionKey as both key and IV, so the same plaintext always gives the same
 * output. Text passes through UTF-8, unlike FileEncryption's ASCII, so any character survives a
 * round trip. An empty input gives an empty output in both directions, and Decrypt turns any
 * failure into a GalnetraException whose message leaves out the input.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Galnetra.Common.Lib.Exceptions;


namespace Galnetra.Common.Lib.Encryption
{
    public class StringEncryption
    {
        public static string Encrypt(string stringToEncrypt)
        {
            if (stringToEncrypt == "")
                return "";

            DESCryptoServiceProvider dp = new DESCryptoServiceProvider();

            dp.Key = Encoding.ASCII.GetBytes(Encryption.GetEncryptionKey());
            dp.IV = Encoding.ASCII.GetBytes(Encryption.GetEncryptionKey());

            var ms = new MemoryStream();

            var ds = new CryptoStream(ms, dp.CreateEncryptor(), CryptoStreamMode.Write);

            // A null argument gets past the empty check and throws ArgumentNullException here;
            // nothing catches it in this method.
            byte[] input = Encoding.UTF8.GetBytes(stringToEncrypt);

            ds.Write(input, 0, input.Length);
            // Writes the padded last block; without this call the memory stream would be missing
            // its final block. Example: "abc" is 3 bytes, which pad to one 8-byte block, and
            // Base64 turns that into 12 characters.
            ds.FlushFinalBlock();

            // Rewinds the stream first, otherwise Read would start at the end and copy nothing.
            ms.Position = 0;

            byte[] output = new byte[ms.Length];

            ms.Read(output, 0, output.Length);

            ms.Close();
            ds.Close();

            return Convert.ToBase64String(output);        
        }

        public static string Decrypt(string stringToDecrypt)
        {
            if (stringToDecrypt == "")
                return "";

            try
            {
                DESCryptoServiceProvider dp = new DESCryptoServiceProvider();

                dp.Key = Encoding.ASCII.GetBytes(Encryption.GetEncryptionKey());
                dp.IV = Encoding.ASCII.GetBytes(Encryption.GetEncryptionKey());

                var ms = new MemoryStream();

                var ds = new CryptoStream(ms, dp.CreateDecryptor(), CryptoStreamMode.Write);

                // Null or non-Base64 input throws here, and ciphertext made with another key
                // usually fails at FlushFinalBlock; either way the catch below reports it.
                byte[] input = Convert.FromBase64String(stringToDecrypt);

                ds.Write(input, 0, input.Length);
                ds.FlushFinalBlock();

                ms.Position = 0;

                byte[] output = new byte[ms.Length];

                ms.Read(output, 0, output.Length);

                ms.Close();
                ds.Close();

                return Encoding.UTF8.GetString(output);

            }
            catch
            {
                throw new GalnetraException("The utility has encountered a problem while decoding a string.  For security reasons, the string cannot be displayed in this error.");
            }

        }    
    }
}
