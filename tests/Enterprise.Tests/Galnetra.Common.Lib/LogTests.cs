using System;
using System.IO;
using Galnetra.Common.Lib.IO;
using Galnetra.Common.Lib.Settings.Enterprises;
using Xunit;

namespace Enterprise.Tests.GalnetraCommonLib
{
	/// <summary>The process log with its rollover, and the text log writer.</summary>
	public class LogTests
	{
		[Fact]
		public void ProcessLogRollsOverIntoNumberedBackupsBesideTheLog()
		{
			string name = "t" + Guid.NewGuid().ToString("N");
			string log = GalnetraNetConfig.LogPath + name;
			Directory.CreateDirectory(GalnetraNetConfig.LogPath);
			for (int i = 1; i <= 2; i++)
			{
				File.WriteAllText(log + ".log", new string('x', 500001));
				ProcessLog.Instance.Append(name, "entry " + i);
			}

			Assert.Equal(500001, new FileInfo(log + "_001.log").Length);
			Assert.True(File.Exists(log + "_002.log"));
			Assert.False(File.Exists(name + "_001.log"));
			string line = Assert.Single(ProcessLog.Instance.ReadLog(name));
			Assert.EndsWith("\tentry 2", line);

			ProcessLog.Instance.ClearLog(name);
			Assert.Empty(ProcessLog.Instance.ReadLog(name));
			foreach (string file in Directory.GetFiles(GalnetraNetConfig.LogPath, name + "*"))
				File.Delete(file);
		}

		[Fact]
		public void TextLogWriterStampsEntriesAndRaisesLogChanged()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			var writer = new TextLogWriter(Path.Combine(dir, "run.log"));
			Assert.Equal(Path.Combine(dir, "run.log.txt"), writer.Filename);
			TextLogWriterEventArgs seen = null;
			writer.LogChanged += (s, e) => seen = e;

			writer.WriteLog("started");
			writer.WriteLog("");

			string[] lines = File.ReadAllLines(writer.Filename);
			Assert.Equal(2, lines.Length);
			Assert.Matches(@"^\[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\] started$", lines[0]);
			Assert.Equal("", lines[1]);
			Assert.Equal("", seen.LogMessage);
			writer.DeleteLog();
			Assert.False(File.Exists(writer.Filename));
		}
	}
}
