/*
 * Appends timestamped lines to named log files in the configured log folder, and rotates a file
 * once it grows past 500000 bytes by copying it to the next free numbered backup and emptying it.
 * Callers share one instance through Instance, and the null lifetime lease keeps that remoted
 * object alive for as long as the process runs. ReadLog and ClearLog use the same file name that
 * Append builds from the log name.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Galnetra.Common.Lib.Settings.Enterprises;

namespace Galnetra.Common.Lib.IO
{
    public class ProcessLog : MarshalByRefObject
    {
        #region Singleton (pattern)

        static ProcessLog instance = null;

        ProcessLog() { }

        /// <summary>
        /// Lifetime service that is required since we are a MarshalByRef class
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public static ProcessLog Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ProcessLog();
                }

                return instance;
            }
        }

        #endregion

        public void Append(string logName, string line)
        {
            string fileName = GalnetraNetConfig.LogPath + logName + ".log";

            if (File.Exists(fileName))
            {
                FileInfo info = new FileInfo(fileName);
                // The size is checked before writing, so the live file can end up one line over
                // the limit before it is rotated.
                if (info.Length > 500000) //500kb == backup log file
                {
                    BackupLog(logName);
                }
            }

            // The date and time text follows the current culture's short formats.
            File.AppendAllText(fileName, DateTime.Now.ToShortDateString() + ":" + DateTime.Now.ToShortTimeString() + "\t" + line + "\r\n");
        }

        void BackupLog(string logName)
        {
            string fileName = GalnetraNetConfig.LogPath + logName + ".log";

            File.Copy(fileName, GetNextBackupFilename(logName));
            // Emptying the file after the copy means later appends start a fresh file under the
            // same name.
            File.WriteAllText(fileName, "");
        }

        string GetNextBackupFilename(string logName)
        {
            // Probes upward from _001 until a name is free, e.g. if _001 and _002 exist, val
            // reaches 3 and the result is logName_003.log; after _999 the suffix grows to four
            // digits.
            int val = 1;
            string fileName = GalnetraNetConfig.LogPath + logName + "_001.log";
            while (File.Exists(fileName))
            {
                val++;

                string suffix = "";
                if (val.ToString().Length == 1)
                {
                    suffix = "_00" + val.ToString();
                }
                else if (val.ToString().Length == 2)
                {
                    suffix = "_0" + val.ToString();
                }
                else
                {
                    suffix = "_" + val.ToString();
                }

                fileName = GalnetraNetConfig.LogPath + logName + suffix + ".log";
            }

            return fileName;
        }

        public List<string> ReadLog(string logName)
        {
            string fileName = GalnetraNetConfig.LogPath + logName + ".log";

            List<string> lines = new List<string>();

            // A missing log file yields an empty list.
            if (File.Exists(fileName))
            {
                lines.AddRange(File.ReadAllLines(fileName));
            }

            return lines;
        }

        public void ClearLog(string logName)
        {
            string fileName = GalnetraNetConfig.LogPath + logName + ".log";

            if (File.Exists(fileName))
            {
                File.WriteAllText(fileName, "");
            }
        }
    }    
}
