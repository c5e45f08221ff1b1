/*
 * Checks a server-reported build number against the running assembly and, when they differ,
 * downloads a zip from the URL the first AutoSync supplies and extracts it into an update folder.
 * CheckForUpdates drives the flow: server version, comparison, zip URL,
 * DownloadAndExtractAutoSyncClient, then process exit. The download method has a second mode that
 * extracts into the common program data path and flattens a doubled serverbuild folder. Each
 * extraction goes through ExtractAllWithin, which rejects the whole archive before writing if any
 * entry resolves outside the destination.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using Path = Melvofen.IO.Path;
using System.Linq;
using System.Net;
using System.Diagnostics;
using Melvofen.IO;
using System.Threading;
using log4net;
using System.Reflection;

namespace AutoSyncLib
{
    public class AutoSyncExtractor
    {
        //============Comman Download and Update AutoSync from AWS================================
        public static String UpdateFolder = "serverbuild";

        private static readonly ILog logger = LogManager.GetLogger(typeof(AutoSync));

        /// <summary>
        /// Read version number 
        /// </summary>
        /// <param name="path">Assembly file path</param>
        /// <returns>version number</returns>
        public static String GetVersionNumber(String path)
        {
            // Reads the version from the file's assembly manifest without loading it; throws if
            // the file is missing or is not an assembly.
            System.Version version = AssemblyName.GetAssemblyName(path).Version;
            int major = version.Major;
            int minor = version.Minor;
            int build = version.Build;
            return major.ToString() + "." + minor.ToString() + "." + build.ToString();
        }

        public static void CheckForUpdates(List<AutoSync> _autoSyncs)
        {
            AutoSync auto = null;
            // Only the first AutoSync is used; an empty list ends the process with exit code 1
            // before any network call.
            if (_autoSyncs.Count > 0)
                auto = _autoSyncs.First();
            else
            {
                Environment.Exit(1);
            }

            String serverVersion = "";
            try
            {
                serverVersion = auto.GetWSBuildNumber();
            }
            catch (Exception ex)
            {
                logger.Error("Get Version Number Exception: " + ex.Message, ex);
                throw;
            }

            String infActiveAutoSyncVersionNumber = GetVersionNumber(Assembly.GetExecutingAssembly().Location);

            // Plain string inequality, so "2.3.15" versus "2.3.16" triggers an update; equal
            // strings return with no download.
            if (serverVersion != infActiveAutoSyncVersionNumber)
            {
                logger.Info("Former version number is not equal to current version number. Former Version Number: " + infActiveAutoSyncVersionNumber + "; Current Version Number: " + serverVersion);
            }
            else
                return;


            String url = "";
            try
            {
                url = auto.GetAutoSyncZipUrl();
            }
            catch (Exception ex)
            {
                logger.Error("Get Zip Url Exception: " + ex.Message, ex);
                throw;
            }

            DownloadAndExtractAutoSyncClient(url, false, serverVersion);
                          
            logger.Info("Begin before upgrade. Former Version Number: " + infActiveAutoSyncVersionNumber + "; Current Version Number: " + serverVersion);
            // Reached only after a successful download, since failures rethrow above.
            Environment.Exit(1);
        }

        public static void DownloadAndExtractAutoSyncClient(String url, Boolean fromFileManager, String serverVersion)
        {
            String ifWSVersionNumber;
            try
            {
                WebClient webClient = new WebClient();
                using (Stream zipStream = new System.IO.MemoryStream(webClient.DownloadData(url)))
                {
                    // fromFileManager selects the shared program data location and skips the
                    // version check and service copy.
                    if (fromFileManager)
                    {
                        using (ZipFile zip = ZipFile.Read(zipStream))
                        {
                            ExtractAllWithin(zip, AutoSync.CommonProgramDataPath);
                        }

                        // An archive that itself holds a serverbuild folder extracts to
                        // serverbuild\serverbuild; its contents are lifted one level and the
                        // nested folder removed, only when the executable is absent at the outer
                        // level.
                        if (!Melvofen.IO.File.Exists(AutoSync.CommonProgramDataPath + Path.DirectorySeparatorChar + @"serverbuild\AutoSync.WS.exe")
                            && Melvofen.IO.File.Exists(AutoSync.CommonProgramDataPath + Path.DirectorySeparatorChar + @"serverbuild\serverbuild\AutoSync.WS.exe"))
                        {
                            String outerBuild = AutoSync.CommonProgramDataPath + Path.DirectorySeparatorChar + @"serverbuild";
                            String nestedBuild = AutoSync.CommonProgramDataPath + Path.DirectorySeparatorChar + @"serverbuild\serverbuild";
                            foreach (String file in System.IO.Directory.GetFiles(nestedBuild))
                                System.IO.File.Move(file, System.IO.Path.Combine(outerBuild, System.IO.Path.GetFileName(file)));
                            foreach (String dir in System.IO.Directory.GetDirectories(nestedBuild))
                                System.IO.Directory.Move(dir, System.IO.Path.Combine(outerBuild, System.IO.Path.GetFileName(dir)));
                            System.IO.Directory.Delete(nestedBuild, true);
                        }
                    }
                    else
                    {
                        String installPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                        using (ZipFile zip = ZipFile.Read(zipStream))
                        {
                            ExtractAllWithin(zip, installPath + Path.DirectorySeparatorChar + UpdateFolder);
                        }

                        //Check the version of the WS which is just downloaded.
                        ifWSVersionNumber = GetVersionNumber(installPath + Path.DirectorySeparatorChar + UpdateFolder + Path.DirectorySeparatorChar + "AutoSync.WS.exe");

                        //Check the serverVersion is same with updated WS version.
                        if (serverVersion != ifWSVersionNumber)
                        {
                            // The extracted executable must report the same three-part version the
                            // server announced, else the copy step below never runs.
                            throw new Exception("Version Check failed, new distribution no updated" + "\r\n" + ifWSVersionNumber + " - " + serverVersion + "\r\n");
                        }

                        if (Melvofen.IO.File.Exists(installPath + Path.DirectorySeparatorChar + UpdateFolder + Path.DirectorySeparatorChar + "AutoSync.WS.exe"))
                        {
                            int tryMore = 0;
                            bool appRunning = true;
                            // Polls once a second while any AutoSync.WS process is alive. tryMore
                            // is tested before incrementing, so the check passes for 0 through 20
                            // and fails at 21, ending the wait after about 22 sleeps with
                            // appRunning false.
                            while (appRunning && Process.GetProcessesByName("AutoSync.WS").Length > 0)
                            {
                                logger.Info("Client restart after upgrade");
                                System.Threading.Thread.Sleep(1000);

                                if (tryMore++ > 20)
                                {
                                    logger.Info("Trying to run the WS");

                                    appRunning = false;
                                }
                            }
                            // AutoSyncWSService.exe is overwritten only when the process list
                            // emptied before the timeout; on timeout the new executable stays in
                            // the update folder.
                            if (appRunning)
                            {
                                Melvofen.IO.File.Copy(installPath + Melvofen.IO.Path.DirectorySeparatorChar + UpdateFolder + Melvofen.IO.Path.DirectorySeparatorChar + "AutoSync.WS.exe", installPath + Melvofen.IO.Path.DirectorySeparatorChar + "AutoSyncWSService.exe", true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Download AutoSync from S3 error: " + ex.Message, ex);
                throw;
            }
        }

        private static void ExtractAllWithin(ZipFile zip, String destination)
        {
            // The trailing separator makes the prefix test exact: with base C:\data\serverbuild\,
            // a target C:\data\serverbuild2\x fails instead of matching.
            String baseFull = System.IO.Path.GetFullPath(destination);
            if (!baseFull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                baseFull += System.IO.Path.DirectorySeparatorChar;

            // Each entry is resolved with ".." segments collapsed and checked before anything is
            // written, so one escaping entry aborts the whole extraction.
            foreach (ZipEntry entry in zip)
            {
                String target = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseFull, entry.FileName));
                if (!target.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
                    throw new System.IO.IOException("Zip entry is outside of the target folder: " + entry.FileName);
            }

            // Existing files with the same names are replaced without prompting.
            zip.ExtractAll(destination, ExtractExistingFileAction.OverwriteSilently);
        }
    }
}
