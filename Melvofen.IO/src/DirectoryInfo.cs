/*
 * Wraps a directory in either the long-path library's DirectoryInfo or System.IO.DirectoryInfo,
 * chosen once in the constructor, and forwards each member to it by dynamic dispatch.
 */
using Alphaleonis.Win32.Filesystem;
using DirectoryInfoLong = Alphaleonis.Win32.Filesystem.DirectoryInfo;
namespace Melvofen.IO
{
    public class DirectoryInfo
    {
        /// <summary>
        /// Typed dynamic so identically named members bind at runtime on whichever backing type was
        /// chosen.
        /// </summary>
        private dynamic info;
        public bool Exists => info.Exists;
        public string Name => info.Name;
        public string FullName => info.FullName;
        public DirectoryInfo(string path)
        {
            if (MelvofenIOConfig.UseLongPaths(path))
            {
                info = new DirectoryInfoLong(path);
                // Returning here keeps the System.IO fallback below from replacing the long-path
                // object.
                return;
            }
            info = new System.IO.DirectoryInfo(path);
        }

        /// <summary>
        /// Returns object because the array's element type depends on the backing type.
        /// </summary>
        public object GetFiles() => info.GetFiles();

        public object GetDirectories() => info.GetDirectories();

        public void Refresh()
        {
            info.Refresh();
        }

        public void Create()
        {
            info.Create();
        }
    }
}
