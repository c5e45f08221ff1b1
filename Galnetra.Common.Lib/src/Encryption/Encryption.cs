/*
 * Supplies the shared key string that the DES helpers in this namespace fetch through
 * GetEncryptionKey. It also has two independent helpers: one turns 8 cryptographically random
 * bytes into an 11-character Base64 string with no padding, and the other returns the 24-character
 * Base64 form of the MD5 digest of a string's ASCII bytes.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Galnetra.Common.Lib.Encryption
{
    public class Encryption
    {
        /// <summary>
        /// Callers use the ASCII bytes of this string as both the DES key and the IV, and DES takes
        /// exactly 8 bytes for each, so it must stay 8 ASCII characters.
        /// </summary>
        private const string CRYPTO_KEY = "CHANGEME";

        public static String GetEncryptionKey()
        {
            return CRYPTO_KEY;
        }

        public static string GenerateRandomPassword()
        {
            var rng = new RNGCryptoServiceProvider();
            var buffer = new byte[8];
            var randomBytes = new byte[buffer.Length];
            rng.GetBytes(randomBytes);

            for (var i = 0; i < buffer.Length; i++)
            {
                buffer[i] = randomBytes[i];
            }

            // 4/3 of 8 is 10.67, which the cast truncates to 10; rounding up to a multiple of 4
            // gives 12, the Base64 length of 8 bytes.
            var encodedLength = (long)(4.0 / 3.0 * buffer.Length);

            if (encodedLength % 4 != 0)
            {
                encodedLength += 4 - encodedLength % 4;
            }

            var output = new char[encodedLength];

            Convert.ToBase64CharArray(buffer, 0, buffer.Length, output, 0);

            // Eight bytes encode with one trailing '=', so removing it leaves 11 characters.
            return new string(output).Replace("=", "");
        }


        public static string GenerateHashString(string input)
        {
            var md5 = new MD5CryptoServiceProvider();
            if (input == "") return "";


            var bytes = Encoding.ASCII.GetBytes(input.ToCharArray());
            var buffer = md5.ComputeHash(bytes);

            // For the 16-byte digest, 21 rounds up to 24, the full Base64 length; its two '='
            // characters are kept.
            var encodedLength = (long)(4.0 / 3.0 * buffer.Length);
            if (encodedLength % 4 != 0)
            {
                encodedLength += 4 - encodedLength % 4;
            }

            var output = new char[encodedLength];
            Convert.ToBase64CharArray(buffer, 0, buffer.Length, output, 0);

            return new string(output);
        }
    }
}
