namespace LANROTROBlackpointGeneral.ErrorControls
{
    using System;
    using System.IO;

    /// <summary>
    /// Error log for the libraries that cannot reach the business layer's log: each entry is one
    /// tab-separated line (UTC time, type, main function, sub function, description) appended to
    /// ErrorLog.txt in the user's application data folder.
    /// </summary>
    public static class ErrorLog
    {
        private static readonly object _lock = new object();

        private static string LogFilePath
        {
            get { return Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "ErrorLog.txt"); }
        }

        /// <summary>
        /// Writes the entry; returns false when the file cannot be written.
        /// </summary>
        public static bool CreateEntryAndNotify(eErrorType errorType, string mainFunction, string subFunction, string description)
        {
            string line = string.Join("\t", DateTime.UtcNow.ToString("o"), errorType, mainFunction, subFunction,
                (description ?? string.Empty).Replace("\r", " ").Replace("\n", " "));
            try
            {
                lock (_lock)
                {
                    Directory.CreateDirectory(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER);
                    File.AppendAllText(LogFilePath, line + Environment.NewLine);
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
