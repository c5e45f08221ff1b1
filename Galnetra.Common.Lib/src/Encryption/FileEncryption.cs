/*
 * Stores a string in a file as DES-encrypted ASCII bytes and reads it back. Both key and IV come
 * from Encryption.GetEncryptionKey, so Read only recovers what Write produced while that key is
 * unchanged. Write creates the folder when needed and replaces any existing content, while Read
 * returns an empty string when the file is missing or cannot be decrypted.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Galnetra.Common.Lib.Exceptions;

namespace Galnetra.Common.Lib.Encryption
{
	public class FileEncryption
	{
		public static string Read(string file)	
		{
			if ( ! File.Exists(file) )
				return "";

			string readString = "";

			DESCryptoServiceProvider dp = new DESCryptoServiceProvider();

			dp.Key = System.Text.Encoding.ASCII.GetBytes(Encryption.GetEncryptionKey());
			dp.IV = System.Text.Encoding.ASCII.GetBytes(Encryption.GetEncryptionKey());

			FileStream fs = new FileStream(file, FileMode.OpenOrCreate, FileAccess.Read);

			CryptoStream dStream = new CryptoStream(fs, dp.CreateDecryptor(), CryptoStreamMode.Read);

			try
			{
				StreamReader dReader = new StreamReader(dStream);

				// A wrong key or a damaged file throws here, and the catch leaves readString as
				// "", so to callers a failed read and an empty file look the same.
				readString = dReader.ReadToEnd();

				dStream.Close();
				dReader.Close();
			}
			catch
			{
			}

			// Runs whether or not decryption failed, which releases the file handle.
			fs.Close();

			return readString;
		}

		public static void Write(string file, string writeString)	
		{
			DESCryptoServiceProvider dp = new DESCryptoServiceProvider();

			dp.Key = System.Text.Encoding.ASCII.GetBytes(Encryption.GetEncryptionKey());
			dp.IV = System.Text.Encoding.ASCII.GetBytes(Encryption.GetEncryptionKey());

			FileInfo fi = new FileInfo(file);

			if ( !fi.Directory.Exists )
			{
				fi.Directory.Create();
			}

			FileStream fileStream;
			// Truncate drops the old content so that a shorter ciphertext leaves no stale bytes
			// behind; CreateNew is used for a new file because Truncate requires the file to
			// exist.
			if ( ! File.Exists(file) )
				fileStream = new FileStream(file, FileMode.CreateNew, FileAccess.Write);
			else
				fileStream = new FileStream(file, FileMode.Truncate, FileAccess.Write);

			CryptoStream dStream = new CryptoStream(fileStream, dp.CreateEncryptor(), CryptoStreamMode.Write);

			// Write the string to the stream.
			byte[] writeBytes = System.Text.Encoding.ASCII.GetBytes(writeString);

			// The ASCII encoding above turns characters outside 0–127 into '?', so such text does
			// not come back from Read.
			dStream.Write(writeBytes, 0, writeBytes.Length);

			// Closing the CryptoStream writes the final padded block, so it must close before the
			// file stream or that block is lost.
			dStream.Close();
			fileStream.Close();
		}
	}
}
