/*
 * Wraps one file path in an object that reads the file's existence, name, full name, last write
 * time and length, and deletes, refreshes or opens it. The constructor stores the path in
 * internalAtom and picks the underlying file object once, and every member then forwards to
 * internalAtom.Value.
 */
using System;
using IOS = System.IO;
using Alphaleonis.Win32.Filesystem;

namespace Melvofen.IO
{
    public class FileInfo
    {
        private Melvofen.IO.File.Atom internalAtom;

        public bool Exists
        {
            get { return internalAtom.Value.Exists; }
        }

        public string Name
        {
            get { return internalAtom.Value.Name; }
        }

        public string FullName
        {
            get { return internalAtom.Value.FullName; }
        }

        public DateTime LastWriteTime
        {
            get { return internalAtom.Value.LastWriteTime; }
        }

        public long Length
        {
            get { return internalAtom.Value.Length;  }
        }


        public FileInfo(string path)
        {
            this.internalAtom.FullName = path;

            // Paths the configuration flags for long-path handling get the AlphaFS FileInfo; all
            // others get the standard System.IO one.
            if (MelvofenIOConfig.UseLongPaths(path))

                this.internalAtom.Value = new Alphaleonis.Win32.Filesystem.FileInfo(path);
            else
                this.internalAtom.Value = new System.IO.FileInfo(path);
        }

        public void Delete()
        {
            this.internalAtom.Value.Delete();

        }

        /// <summary>
        /// System.IO.FileInfo caches file state, so call this after the file changes to reload what
        /// the properties return.
        /// </summary>
        public void Refresh()
        {
            this.internalAtom.Value.Refresh();
        }

        public IOS.FileStream Open(IOS.FileMode fileMode, IOS.FileAccess fileAcces)
        {
            return this.internalAtom.Value.Open(fileMode, fileAcces);
        }

        public IOS.FileStream Open(IOS.FileMode fileMode, IOS.FileAccess fileAcces, IOS.FileShare fileShare)
        {
            return this.internalAtom.Value.Open(fileMode, fileAcces, fileShare);
        }


    }
}
