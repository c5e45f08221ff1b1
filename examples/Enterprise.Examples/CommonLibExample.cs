using System;
using System.IO;
using Galnetra.Common.Lib.Encryption;
using Galnetra.Common.Lib.IO;
using Galnetra.Common.Lib.Strings;

namespace Enterprise.Examples
{
	/// <summary>
	/// Galnetra.Common.Lib: encrypts and decrypts a string, writes and reads an INI file and parses
	/// a settings string. Usage: common [text] [folder] (the folder is made when missing)
	/// </summary>
	public static class CommonLibExample
	{
		public static int Run(string[] args)
		{
			string text = args.Length > 1 ? args[1] : "Lot 16, Phase 2";
			string folder = args.Length > 2 ? args[2] : Path.GetTempPath();

			string cipher = StringEncryption.Encrypt(text);
			Console.WriteLine("encrypted: " + cipher);
			Console.WriteLine("decrypted: " + StringEncryption.Decrypt(cipher));
			Console.WriteLine("md5:       " + Encryption.GenerateHashString(text));

			Directory.CreateDirectory(folder);
			string iniFile = Path.Combine(folder, "PMServer.ini");
			IniSettings ini = IniSettings.ReadIni(iniFile);
			ini.AddValue("COMPANY01", "CompanyName", text);
			ini.AddValue("COMPANY01", "CompanyGUID", Guid.NewGuid().ToString());
			IniSettings.WriteIni(ini, iniFile);
			IniSettings reread = IniSettings.ReadIni(iniFile);
			Console.WriteLine("ini file:  " + iniFile);
			foreach (string key in reread.GetKeys("COMPANY01"))
				Console.WriteLine("  [COMPANY01] " + key + " = " + reread.GetValue("COMPANY01", key, ""));

			var list = new StringList { "wall:2x6", "roof:truss" };
			Console.WriteLine("settings:  " + list.Join(";") + " -> roof = " + StringParse.GetParameterValue(list.Join(";"), "roof"));
			return 0;
		}
	}
}
