/*
 * Routes path queries per call to either System.IO or AlphaFS, with MelvofenIOConfig.UseLongPaths
 * deciding for every method that takes a path string. The one shared state is the public static
 * MAX_PATH_LENGTH field, read on each call, so changing it changes where later calls go. The two
 * internal helpers at the end skip the length test and call AlphaFS directory methods directly.
 */
namespace Melvofen.IO
{
    /// <summary>
    /// Each path method sends strings longer than MelvofenIOConfig.MAX_PATH_LENGTH to AlphaFS, and
    /// the rest, including null, to System.IO.
    /// </summary>
    public class Path
    {
        /// <summary>
        /// Both separator properties come straight from System.IO, whatever path lengths are in
        /// use.
        /// </summary>
        public static char DirectorySeparatorChar
        {
            get { return System.IO.Path.DirectorySeparatorChar; }
        }

        public static char AltDirectorySeparatorChar
        {
            get { return System.IO.Path.AltDirectorySeparatorChar; }
        }

        public static string GetDirectoryName(string path)
        {
            // UseLongPaths is true only for a non-null string longer than MAX_PATH_LENGTH: with
            // the limit at 250, a 250-character path goes to System.IO and a 251-character path
            // goes to AlphaFS.
            if (MelvofenIOConfig.UseLongPaths(path))
                return Alphaleonis.Win32.Filesystem.Path.GetDirectoryName(path);
            else
                return System.IO.Path.GetDirectoryName(path);
        }


        public static string GetExtension(string path)
        {
            if (MelvofenIOConfig.UseLongPaths(path))
                return Alphaleonis.Win32.Filesystem.Path.GetExtension(path);
            else
                return System.IO.Path.GetExtension(path);
        }


        /// <summary>
        /// Takes no path, so there is no length to test and it always uses System.IO.
        /// </summary>
        public static string GetTempPath()
        {
            return System.IO.Path.GetTempPath();
        }

        public static string GetPathRoot(string path)
        {
            if (MelvofenIOConfig.UseLongPaths(path))
                return Alphaleonis.Win32.Filesystem.Path.GetPathRoot(path);
            else
                return System.IO.Path.GetPathRoot(path);
        }

        public static string GetFileNameWithoutExtension(string path)
        {
            if (MelvofenIOConfig.UseLongPaths(path))
                return Alphaleonis.Win32.Filesystem.Path.GetFileNameWithoutExtension(path);
            else
                return System.IO.Path.GetFileNameWithoutExtension(path);
        }


        public static string GetFileName(string path)
        {
            if (MelvofenIOConfig.UseLongPaths(path))
            {
                if (path == null)
                    return null;
                return Alphaleonis.Win32.Filesystem.Path.GetFileName(path);
            }
            else
                return System.IO.Path.GetFileName(path);
        }

        /// <summary>
        /// Skips the length test and always uses AlphaFS, whatever the length of f.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Alphaleonis.Win32.Filesystem.DirectoryInfo path_GetParent(string f)
        {
            return Alphaleonis.Win32.Filesystem.Directory.GetParent(f);
        }

        /// <summary>
        /// Also always uses AlphaFS, and it returns AlphaFS's DirectoryInfo type, not System.IO's.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Alphaleonis.Win32.Filesystem.DirectoryInfo path_CreateDirectory(string f)
        {
            return Alphaleonis.Win32.Filesystem.Directory.CreateDirectory(f);
        }
    }
}
