/*
 * Converts an SMTP password to and from Base64 of its ASCII bytes; this is a reversible encoding
 * that uses no key.
 */
using System;
using System.Text;

namespace Galnetra.Common.Lib.Encryption
{
	public class PasswordEncryption
	{
		public static string DecodeSmtpPassword (string password)
		{
			if ( password == "" ) return password;
				
			// Input that is not valid Base64 throws FormatException.
			byte[] decodePassword = Convert.FromBase64CharArray(password.ToCharArray(), 0, password.Length);
			string text = new string(Encoding.ASCII.GetChars(decodePassword));
			
			return text;

		}

		public static string EncodeSmtpPassword (string password)
		{
			return System.Convert.ToBase64String(Encoding.ASCII.GetBytes(password.ToCharArray()));
		}
	}
}
