using System;
using System.IO;
using System.Linq;
using Galnetra.Common.Lib.Encryption;
using Xunit;

namespace Enterprise.Tests.GalnetraCommonLib
{
	/// <summary>String, file and password encryption, random passwords and MD5 hashes.</summary>
	public class EncryptionTests
	{
		[Fact]
		public void StringFileAndPasswordEncryptionRoundTrip()
		{
			string cipher = StringEncryption.Encrypt("Grüße, 42");
			Assert.NotEqual("Grüße, 42", cipher);
			Assert.Equal("Grüße, 42", StringEncryption.Decrypt(cipher));

			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "licence.dat");
			FileEncryption.Write(file, "client=C-1");
			Assert.DoesNotContain("client", File.ReadAllText(file));
			Assert.Equal("client=C-1", FileEncryption.Read(file));

			string encoded = PasswordEncryption.EncodeSmtpPassword("s3cret");
			Assert.Equal("czNjcmV0", encoded);
			Assert.Equal("s3cret", PasswordEncryption.DecodeSmtpPassword(encoded));

			Assert.Equal("kAFQmDzST7DWlj99KOF/cg==", Encryption.GenerateHashString("abc"));
		}

		[Fact]
		public void RandomPasswordsUseAllEightBytes()
		{
			string[] passwords = Enumerable.Range(0, 20).Select(i => Encryption.GenerateRandomPassword()).ToArray();
			Assert.All(passwords, p => Assert.Equal(11, p.Length));
			Assert.Equal(20, passwords.Distinct().Count());
			// The last character carries the low bits of the eighth byte.
			Assert.True(passwords.Select(p => p.Last()).Distinct().Count() > 1);
		}

		[Fact]
		public void EmptyMissingAndDamagedInput()
		{
			Assert.Equal("", StringEncryption.Encrypt(""));
			Assert.Equal("", Encryption.GenerateHashString(""));
			Assert.Equal("", FileEncryption.Read(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))));
			// A damaged string is refused, never decoded into garbage.
			Assert.ThrowsAny<Exception>(() => StringEncryption.Decrypt("bm90IGEgY2lwaGVy"));
		}
	}
}
