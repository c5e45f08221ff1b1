namespace LANROTROBlackpointGeneral.Tools
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public static class Crypto
    {
        private static readonly byte[] _salt = Encoding.ASCII.GetBytes("Blackpoint.Crypto.Salt");

        /// <summary>
        /// Decrypts base64 text made of the AES initialisation vector (its length as four bytes,
        /// then the vector) followed by the cipher; the key is derived from sharedSecret.
        /// </summary>
        public static string DecryptStringAES(string cipherText, string sharedSecret)
        {
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret ?? string.Empty, _salt))
            using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(cipherText)))
            using (RijndaelManaged aes = new RijndaelManaged())
            {
                aes.Key = key.GetBytes(aes.KeySize / 8);
                byte[] lengthBytes = new byte[sizeof(int)];
                stream.Read(lengthBytes, 0, lengthBytes.Length);
                byte[] iv = new byte[BitConverter.ToInt32(lengthBytes, 0)];
                stream.Read(iv, 0, iv.Length);
                aes.IV = iv;
                using (CryptoStream crypto = new CryptoStream(stream, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (StreamReader reader = new StreamReader(crypto))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
