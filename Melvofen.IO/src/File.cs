using Alphaleonis.Win32.Filesystem;
using System;

namespace Melvofen.IO
{
    /// <summary>
    /// Routes each file operation to AlphaFS when MelvofenIOConfig.UseLongPaths says so, otherwise
    /// to System.IO.
    /// </summary>
    public class File
    {
        /// <summary>
        /// Keeps a leading pair of separators (network share), then replaces each non-overlapping
        /// pair of separators with one, left to right, so "a\\\\\\b" (three backslashes) becomes "a\\\\b" (two).
        /// </summary>
        public static string ParseDoubleDirectorySeparatorCharsFromPath(string path)
        {
            string doubleSeparator = System.IO.Path.DirectorySeparatorChar.ToString() + System.IO.Path.DirectorySeparatorChar;
            string prefix = path.StartsWith(doubleSeparator, StringComparison.Ordinal) ? doubleSeparator : "";
            return prefix + path.Substring(prefix.Length).Replace(doubleSeparator, System.IO.Path.DirectorySeparatorChar + "");
        }

        public static bool Exists(string fileName)
        {
            if (MelvofenIOConfig.UseLongPaths(fileName))
            {
                return Alphaleonis.Win32.Filesystem.File.Exists(ParseDoubleDirectorySeparatorCharsFromPath(fileName));
            }
            else
            {
                return System.IO.File.Exists(fileName);
            }
        }

        public static void Copy(string source, string destination, bool overWrite = true)
        {
            // One long path on either side is enough to send both paths through AlphaFS.
            if (MelvofenIOConfig.UseLongPaths(source) || MelvofenIOConfig.UseLongPaths(destination))
            {
                Alphaleonis.Win32.Filesystem.File.Copy(ParseDoubleDirectorySeparatorCharsFromPath(source), ParseDoubleDirectorySeparatorCharsFromPath(destination), overWrite);
            }
            else
            {
                System.IO.File.Copy(source, destination, overWrite);
            }
        }

        public static void Delete(string path)
        {
            if (MelvofenIOConfig.UseLongPaths(path))
            {
                // Only the long-path branch checks existence first; the System.IO branch hands the
                // path straight to File.Delete.
                if (Exists(path))
                {
                    Alphaleonis.Win32.Filesystem.File.Delete(path);
                }
            }
            else
            {
                System.IO.File.Delete(path);
            }
        }

        public static void Move(string source, string destination)
        {
            if (MelvofenIOConfig.UseLongPaths(source) || MelvofenIOConfig.UseLongPaths(destination))
            {
                // The parent folder of the destination is created when missing, and only on the
                // long-path branch, so the move does not fail for lack of a target folder.
                if (!Directory.Exists(Directory.GetParentPath(destination)))
                {
                    Directory.CreateDirectory(Directory.GetParentPath(destination));
                }
                Alphaleonis.Win32.Filesystem.File.Move(ParseDoubleDirectorySeparatorCharsFromPath(source), ParseDoubleDirectorySeparatorCharsFromPath(destination));
            }
            else
            {
                System.IO.File.Move(source, destination);
            }
        }

        /// <summary>
        /// A path and the AlphaFS or System.IO object chosen for it. A struct, so a field of this
        /// type needs no construction before its members are set.
        /// </summary>
        public struct Atom
        {
            public string FullName;
            public dynamic Value;
        }

        public static void WriteAllBytes(string path, byte[] bytes)
        {
            if (MelvofenIOConfig.UseLongPaths(path))
            {
                Alphaleonis.Win32.Filesystem.File.WriteAllBytes(ParseDoubleDirectorySeparatorCharsFromPath(path), bytes);
            }
            else
            {
                System.IO.File.WriteAllBytes(path, bytes);
            }
        }
    }
}
