using System;
using Melvofen.IO;
using Xunit;

namespace Enterprise.Tests.MelvofenIO
{
	public class MelvofenIOTests
	{
		[Fact]
		public void WrappersCreateCopyMoveListAndDeleteFiles()
		{
			string root = System.IO.Path.Combine(Path.GetTempPath(), "melvofen-" + Guid.NewGuid().ToString("N"));
			string sep = Path.DirectorySeparatorChar.ToString();
			try
			{
				Directory.CreateDirectory(root + sep + "a" + sep + "b");
				Assert.True(Directory.Exists(root + sep + "a" + sep + "b"));
				string file = root + sep + "a" + sep + "b" + sep + "x.txt";
				File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
				var info = new FileInfo(file);
				Assert.True(info.Exists);
				Assert.Equal(3, info.Length);
				Assert.Equal("x.txt", info.Name);

				File.Copy(file, root + sep + "a" + sep + "y.txt");
				File.Move(root + sep + "a" + sep + "y.txt", root + sep + "a" + sep + "z.txt");
				Assert.Equal(2, Directory.GetFiles(root, "*.txt", System.IO.SearchOption.AllDirectories).Length);
				Assert.Equal(new[] { root + sep + "a" }, Directory.GetDirectories(root, "*"));
				Assert.Equal(root + sep + "a", Directory.GetParentPath(root + sep + "a" + sep + "b"));
				var dir = new DirectoryInfo(root + sep + "a");
				Assert.Equal(1, ((Array)dir.GetFiles()).Length);
				Assert.Equal(1, ((Array)dir.GetDirectories()).Length);

				File.Delete(root + sep + "a" + sep + "z.txt");
				Assert.False(File.Exists(root + sep + "a" + sep + "z.txt"));
				Assert.Equal(".txt", Path.GetExtension(file));
				Assert.Equal("x", Path.GetFileNameWithoutExtension(file));
				Assert.Equal(root + sep + "a" + sep + "b", Path.GetDirectoryName(file));
			}
			finally
			{
				System.IO.Directory.Delete(root, true);
			}
		}

		[Theory] // up to MAX_PATH_LENGTH (250) characters a path goes to System.IO
		[InlineData(null, false)]
		[InlineData(250, false)]
		[InlineData(251, true)]
		public void LongPathsAreThoseOverMaxPathLength(int? length, bool expected)
		{
			Assert.Equal(expected, MelvofenIOConfig.UseLongPaths(length == null ? null : new string('x', length.Value)));
		}

		[Fact]
		public void DoubledSeparatorsAreJoinedPairwise()
		{
			char s = Path.DirectorySeparatorChar;
			Assert.Equal("a" + s + s + "b" + s + "c", File.ParseDoubleDirectorySeparatorCharsFromPath("a" + s + s + s + "b" + s + s + "c"));
		}
	}
}
