using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;
using Galnetra.Common.Lib.Extensions;
using Galnetra.Common.Lib.IO;
using Galnetra.Common.Lib.Strings;
using Galnetra.Common.Lib.Utils;
using Galnetra.Common.Lib.Web;
using Xunit;

namespace Enterprise.Tests.GalnetraCommonLib
{
	/// <summary>String lists, parameter strings, line-block replacement, value types and file utilities.</summary>
	public class StringTests
	{
		static string TempFile() => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

		[Fact]
		public void StringListSavesEncryptsAndRewritesLines()
		{
			var list = new StringList { "wall=2x4", "roof=truss" };
			list.Replace("2x4", "2x6");
			list.Encrypt();
			Assert.False(list.ContainsValue("wall"));
			string file = TempFile();
			list.SaveToFile(file);

			var loaded = new StringList();
			loaded.LoadFromFile(file);
			loaded.Decrypt();
			loaded.Replace('=', ':');
			Assert.Equal("wall:2x6;roof:truss", loaded.Join(";"));
			Assert.Equal("truss", StringParse.GetParameterValue(loaded.Join(";"), "roof"));
			Assert.Null(StringParse.GetParameterValue(loaded.Join(";"), "floor"));
			Assert.Null(StringParse.GetParameterValue("", "roof"));
		}

		[Fact]
		public void LineBlocksAreReplacedByTheirRules()
		{
			var xml = new XmlDocument();
			xml.LoadXml("<Rules><ReplaceItems><Item><Key>BEGIN\r\nstud 16\r\nEND</Key><Value>stud 24</Value></Item></ReplaceItems></Rules>");
			var replace = new StringArrayReplace(xml);

			string[] result = replace.Replace(new[] { "top", " begin", "Stud 16 ", "end", "bottom" }, false, true, out bool modified);
			Assert.True(modified);
			Assert.Equal(new[] { "top", "stud 24", "bottom" }, result);

			replace.Replace(new[] { "begin", "stud 16" }, false, true, out modified);
			Assert.False(modified);
			replace.Replace(new[] { " begin", "Stud 16 ", "end" }, true, true, out modified);
			Assert.False(modified);
		}

		[Theory]
		[InlineData("YES", true)]
		[InlineData("no", false)]
		public void TruthStrings(string text, bool truth)
		{
			Assert.Equal(truth, text.ToBool());
			Assert.Equal(truth ? 1 : 0, text.ToBit());
			Assert.Equal(truth ? "Yes" : "No", text.ToYesNo());
			Assert.Equal(truth ? "Yes" : "No", truth.ToYesNo());
		}

		[Fact]
		public void FileUtilitiesRoundTrip()
		{
			string file = TempFile();
			FileUtils.UTF8Writer(new[] { "Größe", "2" }, file);
			FileUtils.ReplaceInFile(file, "2", "3");
			Assert.Equal(new[] { "Größe", "3" }, FileUtils.UTF8Reader(file));
			Assert.Null(FileUtils.UTF8Reader(TempFile()));

			FileUtils.WriteXML(new List<string> { "Größe", "5" }, file);
			Assert.Equal(new[] { "Größe", "5" }, FileUtils.ReadXML<string>(file));
			FileUtils.WriteBinary(new List<string> { "a", "b" }, file);
			Assert.Equal(new[] { "a", "b" }, FileUtils.ReadBinary<string>(file));
			Assert.Equal("C:\\data\\", FileUtils.IncludeTrailingCharacter("C:\\data", '\\'));

			Assert.Equal(new[] { "1", "22" }, DatatypeConverters.ConvertIntArrayToString(new[] { 1, 22 }));
			Assert.True(Inheritance.IsInheritedFrom(typeof(ArgumentNullException), typeof(SystemException)));
			Assert.False(Inheritance.IsInheritedFrom(typeof(Exception), typeof(Exception)));
			Assert.Same(CredentialCache.DefaultCredentials, WebProxyUtils.SetupWebProxy(null).Credentials);
		}
	}
}
