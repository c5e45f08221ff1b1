/*
 * Writes an optional initialization trace to a text file in the user application-data directory.
 * IsTraceInitialization switches all tracing on or off, and while it is false every method returns
 * at once. InitializeTraceLog should run first: it creates the directory if needed and deletes any
 * earlier trace file. Later entries are appended with a timestamp, but only while
 * IsInInitializationProcess is true, unless forceEntry is passed.
 */
using System;
using System.IO;
using LANROTROBlackpointGeneral;

namespace VelnoVex.Tools
{
    public static class TraceTools
    {
        public enum TraceLogType
        {
            INITIALIZATION
        }

        public static bool IsTraceInitialization { get; set; }
        public static bool IsInInitializationProcess { get; set; }
        private const string _initializationLogName = "InitializationTrace.txt";

        public static void InitializeTraceLog(TraceLogType logType)
        {
            if (!IsTraceInitialization)
                return;
            if (!Directory.Exists(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER))
                Directory.CreateDirectory(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER);


            string fullPath = GetFullTraceFilePath(logType);
            if (File.Exists(fullPath))
            {
                File.Delete(fullPath);
                // This entry is not forced, so it is written only if IsInInitializationProcess is
                // already true.
                AddInitializationLogEntry("Initialization Trace Log. Deleting old trace file.");
            }
            else
            {
                AddInitializationLogEntry("Initialization Trace Log. Creating fresh trace file.");
            }
        }

        public static void AddInitializationLogEntry(string logEntry, bool forceEntry = false)
        {
            if (!IsTraceInitialization)
                return;
            if (!forceEntry && !IsInInitializationProcess)
                return;

            AddTraceLogEntry(TraceLogType.INITIALIZATION, logEntry);
        }

        private static void AddTraceLogEntry(TraceLogType logType, string logEntry)
        {
            if (!IsTraceInitialization)
                return;
            string fullPath = GetFullTraceFilePath(logType);
            string dtStr = DateTime.Now.ToString();

            // The entry text is followed by two spaces and the local time in parentheses.
            string logStr = string.Format("{0}  ({1})", logEntry, dtStr);

            try
            {
                File.AppendAllText(fullPath, logStr + Environment.NewLine);
            }
            catch 
            {
                //Don't care if this fails, it's just a log file that might fail to open.
            }
        }



        /// <summary>
        /// Returns an empty string for any value other than INITIALIZATION, the enum's only member.
        /// </summary>
        private static string GetFullTraceFilePath(TraceLogType logType)
        {
            string filePath = "";
            if (logType.Equals(TraceLogType.INITIALIZATION))
            {
                string logFileName = _initializationLogName;
                filePath = Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, logFileName);
            }
            return filePath;
        }
    }
}
