using System;
using Melvofen.IO;

namespace Enterprise.Examples
{
	/// <summary>
	/// Melvofen.IO: file, directory and path wrappers on a folder made under the temp folder.
	/// Paths of up to MelvofenIOConfig.MAX_PATH_LENGTH characters go to System.IO (AlphaFS, for
	/// longer ones, needs Windows).
	/// </summary>
	public static class IOExample
	{
		public static int Run(string[] args)
		{
			string sep = Path.DirectorySeparatorChar.ToString();
			string root = Path.GetTempPath() + "melvofen-example-" + Guid.NewGuid().ToString("N");
			Directory.CreateDirectory(root + sep + "plans");
			string file = root + sep + "plans" + sep + "house.txt";
			File.WriteAllBytes(file, System.Text.Encoding.UTF8.GetBytes("two storey"));
			File.Copy(file, root + sep + "house-copy.txt");
			File.Move(root + sep + "house-copy.txt", root + sep + "plans" + sep + "house-old.txt");

			var info = new FileInfo(file);
			Console.WriteLine("file:      " + info.FullName + " (" + info.Length + " bytes)");
			Console.WriteLine("name:      " + Path.GetFileNameWithoutExtension(file) + ", extension " + Path.GetExtension(file));
			Console.WriteLine("parent:    " + Directory.GetParentPath(Path.GetDirectoryName(file)));
			foreach (string found in Directory.GetFiles(root, "*.txt", System.IO.SearchOption.AllDirectories))
				Console.WriteLine("found:     " + found);
			Console.WriteLine("long path: " + MelvofenIOConfig.UseLongPaths(file));

			info.Delete();
			File.Delete(root + sep + "plans" + sep + "house-old.txt");
			Console.WriteLine("deleted:   " + !File.Exists(file));
			System.IO.Directory.Delete(root, true);
			return 0;
		}
	}
}
