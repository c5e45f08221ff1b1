/*
 * Static directory helpers that choose per call between the Alphaleonis long-path library and
 * System.IO, based on MelvofenIOConfig.UseLongPaths for the given path. On the long-path branch
 * the path first goes through File.ParseDoubleDirectorySeparatorCharsFromPath.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Melvofen.IO
{
    public class Directory
    {
        public static bool Exists( string path )
        {
            return MelvofenIOConfig.UseLongPaths( path ) ? Alphaleonis.Win32.Filesystem.Directory.Exists( File.ParseDoubleDirectorySeparatorCharsFromPath( path ) ) : System.IO.Directory.Exists( path );
        }

        public static string GetParentPath( string path )
        {
            return MelvofenIOConfig.UseLongPaths( path ) ? Alphaleonis.Win32.Filesystem.Directory.GetParent( File.ParseDoubleDirectorySeparatorCharsFromPath( path ) ).FullName : System.IO.Directory.GetParent( path ).FullName;
        }

        public static void CreateDirectory( string path )
        {
            if( MelvofenIOConfig.UseLongPaths( path ) )
            {
                var pathsToCreate = new List<Alphaleonis.Win32.Filesystem.DirectoryInfo>();

                // Trimming a trailing separator makes the DirectoryInfo name the target directory
                // itself, so its Parent chain starts one level up.
                var directoryInfo = new Alphaleonis.Win32.Filesystem.DirectoryInfo( File.ParseDoubleDirectorySeparatorCharsFromPath( path.TrimEnd( System.IO.Path.DirectorySeparatorChar ) ) );

                // Walks upward until an existing ancestor or null, inserting at index 0 so the
                // list runs outermost first; e.g. for C:\a\b\c with only C:\a present it becomes
                // [C:\a\b, C:\a\b\c].
                while( directoryInfo != null && !directoryInfo.Exists )
                {
                    pathsToCreate.Insert( 0, directoryInfo );

                    directoryInfo = directoryInfo.Parent;
                }

                // Creating in list order makes each parent exist before its child.
                foreach( var info in pathsToCreate )
                {
                    info.Create();
                }
            }
            else
            {
                System.IO.Directory.CreateDirectory( path );
            }
        }

        public static string[] GetFiles( string dir, string searchPattern, System.IO.SearchOption searchOption = System.IO.SearchOption.TopDirectoryOnly )
        {
            // On the System.IO branch, any searchOption other than TopDirectoryOnly becomes
            // AllDirectories; the long-path branch passes it unchanged.
            return MelvofenIOConfig.UseLongPaths( dir ) ? Alphaleonis.Win32.Filesystem.Directory.GetFiles( File.ParseDoubleDirectorySeparatorCharsFromPath( dir ), searchPattern, searchOption ) : System.IO.Directory.GetFiles( dir, searchPattern, searchOption == System.IO.SearchOption.TopDirectoryOnly ? System.IO.SearchOption.TopDirectoryOnly : System.IO.SearchOption.AllDirectories );
        }

        public static string[] GetDirectories( string dir, string searchPattern, System.IO.SearchOption searchOption = System.IO.SearchOption.TopDirectoryOnly )
        {
            // Same option mapping as GetFiles: anything but TopDirectoryOnly searches all
            // subdirectories on the System.IO branch.
            return MelvofenIOConfig.UseLongPaths( dir ) ? Alphaleonis.Win32.Filesystem.Directory.GetDirectories( File.ParseDoubleDirectorySeparatorCharsFromPath( dir ), searchPattern, searchOption ) : System.IO.Directory.GetDirectories( dir, searchPattern, searchOption == System.IO.SearchOption.TopDirectoryOnly ? System.IO.SearchOption.TopDirectoryOnly : System.IO.SearchOption.AllDirectories );
        }
    }
}
