/*
 * Static helpers for working with file-system paths and files: comparing, validating and
 * sanitising path strings, making paths relative or absolute, searching and copying directory
 * trees, and copying, renaming and deleting files and folders. The members are independent and
 * keep no state of their own; the obsolete ConvertToAbsolutePath briefly changes the process-wide
 * current directory and then restores it. Most failures are logged through SBErrorLog and reported
 * as false or a fallback value rather than thrown. CopyDirectory, RecursiveSearchFiles and one
 * branch of RenameFileWithNewExtension let exceptions reach the caller.
 * ConvertToAbsolutePathViaParser works on strings alone, splitting on backslashes, so nothing
 * needs to exist on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.ErrorControls;
using VelnoVex.ErrorControls;

namespace VelnoVex.Tools
{
    public static class FileTools
    {
        /// <summary>
        /// Trailing directory separators are stripped from both sides before an ordinal,
        /// case-insensitive comparison, so C:\Data\ and c:\data are equal. Nothing else is
        /// normalised, so paths with .. segments or the alternate separator are compared by their
        /// raw text. A null argument throws.
        /// </summary>
        public static bool IsPathEqual(string path1, string path2)
        {
            return path1.TrimEnd(Path.DirectorySeparatorChar).Equals(path2.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A path counts as valid when Path.GetFullPath accepts it without throwing; the directory
        /// does not have to exist. Null, empty or malformed input makes GetFullPath throw, which
        /// the empty catch turns into false.
        /// </summary>
        public static bool IsValidDirectoryPath(string directoryPath)
        {
            var isValid = false;
            try
            {
                // The full path is discarded; the call is made only to see whether it throws.
                var path = Path.GetFullPath(directoryPath);
                isValid = true;
            }
            catch { }

            return isValid;
        }

        /// <summary>
        /// Replaces characters that are not allowed in file names with an underscore, segment by
        /// segment, and writes the result back through the ref argument. Splitting on the directory
        /// separator first keeps the separators, which are themselves in the invalid set and would
        /// otherwise become underscores.
        /// </summary>
        public static void RemoveInvalidFilePathCharacters(ref string replacementString)
        {
            string invalidCharsRemoved = new string(Path.GetInvalidFileNameChars());

            // Regex.Escape lets every invalid character sit literally inside one character class,
            // so a single Replace call handles all of them.
            Regex sanitiser = new Regex(string.Format("[{0}]",
                    Regex.Escape(invalidCharsRemoved)));
            string[] splitFile = replacementString.Split(Path.DirectorySeparatorChar);

            // Without a separator the whole string is one segment and is sanitised as is, e.g. a?b
            // becomes a_b.
            if (splitFile.Length==1)
            {
                replacementString = sanitiser.Replace(replacementString, "_");
            }
            else
            {
                // A leading drive segment such as C: is left untouched so its colon survives:
                // C:\a?b\c becomes C:\a_b\c, whereas starting at index 0 would turn the drive into
                // C_ wherever the colon counts as invalid.
                int i = (splitFile[0].Length == 2 && splitFile[0][1] == ':') ? 1 : 0;

                for (; i < splitFile.Length; i++)
                {
                    splitFile[i] = sanitiser.Replace(splitFile[i], "_");
                }

                // Segments are rejoined with the same separator, so their count is unchanged and
                // empty segments from leading or doubled separators are kept.
                replacementString = string.Join(Path.DirectorySeparatorChar.ToString(), splitFile);
            }
        }

        /// <summary>
        /// Returns false when the name contains a backslash, slash, pipe, asterisk, question mark,
        /// angle bracket or colon. Splitting on those characters yields more than one piece exactly
        /// when at least one of them occurs. An empty name gives one piece and so returns true; a
        /// null name throws.
        /// </summary>
        public static Boolean CheckIsValidDirectoryName(String DirectoryName)
        {
            string chars = "\\/|*?<>:";
            char[] chArray = chars.ToCharArray();
            string[] stringSplit;
            // check for characters not allowed in directory path
            stringSplit = DirectoryName.Split(chArray);
            if (stringSplit.Length > 1)
                return false;
            else 
                return true;
        }

        /// <summary>
        /// Builds the path of one file's directory relative to another file's directory, using
        /// Uri.MakeRelativeUri; only the directory parts of both arguments are used. Example:
        /// C:\proj\data\f.xml against C:\proj\cfg\main.xml compares C:\proj\data with C:\proj\cfg\
        /// and yields ..\data. It returns false with an empty relativePath on any exception, such
        /// as a relative input the Uri constructor rejects. It does the same when the result is
        /// still rooted.
        /// </summary>
        public static bool GetRelativePath(string pathToConvert, string folderRelativeTo, out string relativePath)
        {
            var isValid = true;
            try
            {
                pathToConvert = Path.GetDirectoryName(pathToConvert);
                folderRelativeTo = Path.GetDirectoryName(folderRelativeTo);
                var pathUri = new Uri(pathToConvert);
                // Normal Folders end in a \
                // Folder from dialog box have no ending \ character
                if (!folderRelativeTo.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    folderRelativeTo += Path.DirectorySeparatorChar.ToString();

                var folderUri = new Uri(folderRelativeTo);
                // MakeRelativeUri produces forward slashes and percent escapes such as %20 for a
                // space, so the separators are swapped back and the text is unescaped to give a
                // plain file-system path.
                relativePath = Uri.UnescapeDataString(folderUri.MakeRelativeUri(pathUri).ToString().Replace('/', Path.DirectorySeparatorChar));        
                if (Path.IsPathRooted(relativePath))
                {
                    isValid = false;
                    relativePath = "";
                }
            }
            catch(Exception)
            {
                isValid = false; 
                relativePath = "";
            }

            return isValid;
        }

        /// <summary>
        /// Collects files matching the search pattern from the subdirectories of
        /// sourceDirectoryPath; files lying directly in sourceDirectoryPath are not included. A
        /// subdirectory is descended into only when it held no matching file, so once a folder
        /// yields matches its own subfolders are not searched. A missing or inaccessible directory
        /// makes Directory.GetDirectories or GetFiles throw.
        /// </summary>
        public static List<string> RecursiveSearchFiles(string sourceDirectoryPath, string fileType)
        {
            var files = new List<string>();

            foreach (var d in Directory.GetDirectories(sourceDirectoryPath))
            {
                bool anySubdirs = false;

                foreach (var f in Directory.GetFiles(d, fileType))
                {
                    // The flag is set as soon as one match is found in this subdirectory, which
                    // suppresses the recursion below.
                    anySubdirs = true;
                    files.Add(f);
                }
                if (!anySubdirs)
                {
                    files.AddRange(RecursiveSearchFiles(d, fileType));
                }
            }
            
            return files;
        }

        [Obsolete("ConvertToAbsolutePathViaParser does not require files to exist on disk to do conversion.")]
        public static string ConvertToAbsolutePath(string relativePathOfFile, string startingPath)
        {
            // Delegates with eErrorType.Error as the severity used when a conversion failure is
            // logged.
            return ConvertToAbsolutePath(relativePathOfFile, startingPath, eErrorType.Error);
        }

        [Obsolete("ConvertToAbsolutePathViaParser does not require files to exist on disk to do conversion.")]
        public static string ConvertToAbsolutePath(string relativePathOfFile, string startingPath, eErrorType errorTypeToLog)
        {
            // Resolves relativePathOfFile against startingPath by making startingPath the
            // process's current directory, calling Path.GetFullPath, and then putting back the
            // directory captured here.
            var currentDirectory = Environment.CurrentDirectory;
            var absolutePath = relativePathOfFile;

            // When startingPath is not an existing directory it is taken as a file path and its
            // parent is used. If that parent does not exist either, the input path is returned
            // unchanged.
            if (!Directory.Exists(startingPath))
            {
                startingPath = Path.GetDirectoryName(startingPath);
            }

            // Need to set the current directory from where the relevant path should be relative to.
            if (Directory.Exists(startingPath))
            {
                Environment.CurrentDirectory = startingPath;

                try
                {
                    // Should be absolute path regardless of whether the file exists or not (disk checking is disabled).
                    absolutePath = System.IO.Path.GetFullPath(relativePathOfFile);
                }
                catch (Exception e)
                {
                    // On failure the error is logged at the caller's chosen severity, and
                    // absolutePath keeps the unconverted relative input.
                    SBErrorLog.CreateEntry(errorTypeToLog, "FILETOOLS", "ConvertToAbsolutePath", string.Format("An error occurred while converting a relative path to an absolute path: {0} to {1}.", relativePathOfFile, startingPath), e, true);
                }

                // Set the current directory back to what it was.
                Environment.CurrentDirectory = currentDirectory;
            }

            return absolutePath;
        }

        /// <summary>
        /// Used to get the absolute path of a relative path.  File or directory does not need to exist when using this method.
        /// ~ If startingPath is just a directory the ending '\' must be added or it assumes it is a file.
        ///     ~ i.e  \\root\folderStart\   OR  C:\TestFolder\
        /// ~ This method does not assume the directory contains the file.
        ///     ~ i.e. c:\season2012\weeks\2\omni\file1.xml   NOT   C:\SEASON2012\WEEKS\2\OMNI\
        /// </summary>
        public static bool ConvertToAbsolutePathViaParser(string relativePathFullFile,
                                                          string absolutePathFullFile,
                                                          out string newAbsolutePath)
        {
            // Set first so that every false return leaves the out value empty.
            newAbsolutePath = string.Empty;

            // An already rooted input needs no base and is returned as is, even when
            // absolutePathFullFile is relative.
            if (Path.IsPathRooted(relativePathFullFile))
            {
                newAbsolutePath = relativePathFullFile;
                return true;
            }
            else if (!Path.IsPathRooted(absolutePathFullFile))
            {
                // Without a rooted base there is nothing to resolve against, so the method fails.
                return false;
            }

            // The file name is set aside and both arguments are cut to their directory parts; the
            // name is appended again at the end.
            var fileName = Path.GetFileName(relativePathFullFile);
            relativePathFullFile = Path.GetDirectoryName(relativePathFullFile);
            absolutePathFullFile = Path.GetDirectoryName(absolutePathFullFile);

            // Parse the directory paths into Lists.
            // NOTE, the lists can be used as Path Parts if needed.  .ToArray()
            List<string> listRelativePath = relativePathFullFile.Split('\\').ToList();
            List<string> listAbsolutePath = absolutePathFullFile.Split('\\').ToList();

            // Update the Absolute Path List based upon the Relative Path List.
            foreach (string relativePart in listRelativePath)
            {
                // Each leading .. removes the last segment of the base, but the first segment, the
                // drive or share root, is never removed; the loop stops at the first segment that
                // is not .. . Example: relative ..\..\shared\a.xml with base C:\root\x\y\b.xml
                // gives lists [.., .., shared] and [C:, root, x, y], and two removals leave [C:,
                // root].
                if (relativePart == ".." && listAbsolutePath.Count > 1)
                {
                    listAbsolutePath.RemoveAt(listAbsolutePath.Count - 1);
                }
                else
                {
                    break;
                }
            }

            // Create File path based upon the Absolute Path List.
            foreach (string absolutePart in listAbsolutePath)
            {
                newAbsolutePath = Path.Combine(newAbsolutePath, absolutePart);
                // A backslash follows each segment because Path.Combine("C:", "root") yields the
                // drive-relative C:root; with it the example builds C:\ and then C:\root\.
                newAbsolutePath = newAbsolutePath + "\\";
            }

            // Add any non-navigation directories that were in the old relative path to the new absolute path.
            newAbsolutePath = Path.Combine(newAbsolutePath, relativePathFullFile.Replace("..\\", ""), fileName);
            return true;
        }

        /// <summary>
        /// Recursively copies the files and subfolders of sourceDirName into destDirName, creating
        /// folders as needed. A subdirectory whose full path matches an entry of
        /// excludedDirectories, ignoring case, is recreated empty instead of copied; entries must
        /// therefore be full paths in the form Directory.GetDirectories returns. Existing
        /// destination files are not overwritten: File.Copy throws instead, leaving the copy partly
        /// done.
        /// </summary>
        public static void CopyDirectory(string sourceDirName, string destDirName, List<string> excludedDirectories)
        {
            // Convert excludedDirectoryPaths to all lower case.
            excludedDirectories = excludedDirectories.ConvertAll<string>(d => d.ToLower());

            if (!Directory.Exists(sourceDirName))
            {
                throw new System.IO.DirectoryNotFoundException(
                    string.Format("Source directory does not exist or could not be found: {0}", sourceDirName));
            }

            // Subdirectories are listed before the destination is created, so a destination placed
            // inside the source is not picked up at this level.
            string[] subDirectories = Directory.GetDirectories(sourceDirName);

            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            string[] files = Directory.GetFiles(sourceDirName);

            foreach (string file in files)
            {
                string destFile = Path.Combine(destDirName, Path.GetFileName(file));

                //Copy the files without overwriting existing destination files.
                System.IO.File.Copy(file, destFile, false);
            }

            foreach (var subDir in subDirectories)
            {
                // The full subdirectory path, lowered, is compared as a whole string with the
                // lowered exclusions.
                if (excludedDirectories.Contains(subDir.ToLower()))
                {
                    var tempPath = Path.Combine(destDirName, Path.GetFileName(subDir));

                    if (!Directory.Exists(tempPath))
                        Directory.CreateDirectory(tempPath);
                }
                else
                {
                    string temppath = Path.Combine(destDirName, Path.GetFileName(subDir));
                    CopyDirectory(subDir, temppath, excludedDirectories);                    
                }
            }
        }

        /// <summary>
        /// Copies one file and reports success as a bool, creating the destination folder first
        /// when it is missing. Each failure returns false instead of throwing and is logged and
        /// notified through SBErrorLog. The failures are a missing source, a folder that cannot be
        /// created, a copy exception, or a copied file that cannot then be found.
        /// </summary>
        public static bool CopyFile(string sourceFile, string destFileName, bool overwriteFile)
        {
            var success = true;

            if (!System.IO.File.Exists(sourceFile))
            {
                success = false;
                var message = string.Format("The file cannot be found to copy: {0}", sourceFile);
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "COPYING FILE", message, "");
                return success;
            }

            var destDirectory = Path.GetDirectoryName(destFileName);
            if (!System.IO.Directory.Exists(destDirectory))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(destDirectory);
                }
                catch (Exception ex)
                {
                    success = false;
                    var message = string.Format("The directory '{0}' cannot be created", destDirectory);
                    SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "COPYING FILE", message, ex.ToString());
                    return success;
                }
            }

            try
            {
                System.IO.File.Copy(sourceFile, destFileName, overwriteFile);
            }
            catch (Exception ex)
            {
                success = false;
                var message = string.Format("The file '{0}' cannot be copied to '{1}'", sourceFile, destFileName);
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "COPYING FILE", message, ex.ToString());
                return success;
            }

            // A final existence check confirms the copy before true is returned.
            if (!System.IO.File.Exists(destFileName))
            {
                success = false;
                var message = string.Format("The file '{0}' was copied to '{1}' but cannot be found.", sourceFile, destFileName);
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "COPYING FILE", message, "");
                return success;
            }

            return success;
        }

        /// <summary>
        /// Reads a whole file as text, opening it with FileShare.ReadWrite so that a file another
        /// process holds open for writing can still be read. On any error the message is logged and
        /// an empty string is returned, so an empty result does not tell an empty file from a
        /// failure.
        /// </summary>
        private static string TextFileToString(String fileName)
        {
            String rv = "";
            try
            {
                System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                System.IO.StreamReader streamReader = new System.IO.StreamReader(fs);
                rv = streamReader.ReadToEnd();
                streamReader.Close();
                streamReader.Dispose();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "FileTools", "TextFileToString", ex.Message);
            }

            return rv;
        }

        /// <summary>
        /// Gives a file a new extension, passed without the leading dot. If the target name is free
        /// the file is moved there. If it is taken, the file with the later UTC last-write time
        /// wins: an older target is deleted and replaced by the source, otherwise the source itself
        /// is deleted. Nothing happens when the source does not exist.
        /// </summary>
        public static void RenameFileWithNewExtension(System.IO.FileInfo sourceFileInfo, string newExtension)
        {
            if (System.IO.File.Exists(sourceFileInfo.FullName))
            {
                var currentExtension = sourceFileInfo.Extension;
                // The target is the full name with the current extension text replaced by a dot
                // plus newExtension, e.g. report.tmp with xml becomes report.xml.
                var destinationFileFullPath = sourceFileInfo.FullName.Replace(currentExtension, "." + newExtension);

                if (System.IO.File.Exists(destinationFileFullPath))
                {
                    var dtLastWriteCheck = System.IO.File.GetLastWriteTimeUtc(destinationFileFullPath);
                    // A CompareTo result below zero means the existing target was written earlier
                    // than the source.
                    if (dtLastWriteCheck.CompareTo(sourceFileInfo.LastWriteTimeUtc) < 0)
                    {
                        try
                        {
                            // if the destination file is older that the source
                            // file we will delete the destination file and 
                            // move the source
                            System.IO.File.Delete(destinationFileFullPath);
                            sourceFileInfo.MoveTo(destinationFileFullPath);
                        }
                        catch (Exception ex)
                        {
                            SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "File Tools", "RenameFileWithNewExtension (inner)", ex.Message);
                        }
                    }
                    else
                    {
                        // else we will simply delete the file
                        try
                        {
                            sourceFileInfo.Delete();
                        }
                        catch (Exception ex)
                        {
                            SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "File Tools", "RenameFileWithNewExtension (outer)", ex.Message);
                        }
                    }
                }
                else
                {
                    // Exceptions from this move are not caught and reach the caller, unlike the
                    // two branches above, which log them.
                    sourceFileInfo.MoveTo(destinationFileFullPath);  // move if no existing file
                }
            }
        }

        /// <summary>
        /// Moves a file to a new name, deleting any file already there first because File.Move does
        /// not overwrite. Success is taken from whether the new name exists afterwards; any
        /// exception is logged and notified and yields false.
        /// </summary>
        public static bool RenameFile(string oldFullFileName, string newFullFileName)
        {
            var success = true;
            try
            {
                if (System.IO.File.Exists(newFullFileName))
                {
                    System.IO.File.
                        Delete(newFullFileName);
                }
                System.IO.File.Move(oldFullFileName, newFullFileName);
                success = System.IO.File.Exists(newFullFileName);
            }
            catch (Exception ex)
            {
                success = false;
                var message = string.Format("Problem renaming file '{0}' to '{1}'", oldFullFileName, newFullFileName);
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "File Tools", message, ex.Message);
            }

            return success;
        }

        /// <summary>
        /// Empties a folder but keeps the folder itself: files are deleted first, then each
        /// subfolder recursively, and a missing folder counts as success. The first exception stops
        /// the work, is logged and yields false, and anything already deleted stays deleted.
        /// Otherwise success is confirmed by listing the folder again and finding it empty.
        /// </summary>
        public static Boolean DeleteFilesInDirectory(string fullFolderPath)
        {
            if (!System.IO.Directory.Exists(fullFolderPath))
                return true; // Folder has already been deleted.

            System.IO.DirectoryInfo Dir = new System.IO.DirectoryInfo(fullFolderPath);
            try
            {
                foreach (FileInfo file in Dir.GetFiles())
                {
                    file.Delete();
                }
                foreach (DirectoryInfo subDirectory in Dir.GetDirectories())
                {
                    subDirectory.Delete(true);
                }
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "FileTools", "DeleteFilesInDirectory: " + fullFolderPath, ex.Message);
                return false;
            }

            return (Dir.GetFiles().Length == 0 && Dir.GetDirectories().Length == 0);         // Success
        }

        /// <summary>
        /// Deletes a folder with all its contents, and a folder that is already missing returns
        /// true. An exception is logged but does not decide the result; the return value is simply
        /// whether the folder is gone afterwards.
        /// </summary>
        public static Boolean DeleteDirectory(string fullFolderName)
        {
            if (!System.IO.Directory.Exists(fullFolderName))
                return true; // Folder has already been deleted.

            try
            {
                System.IO.Directory.Delete(fullFolderName, true);
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "FileTools", "DeleteDirectory: " + fullFolderName, ex.Message);
            }

            return (!System.IO.Directory.Exists(fullFolderName));         // Success
        }
    }
}
