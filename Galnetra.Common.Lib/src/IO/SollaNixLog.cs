using System;
using System.Diagnostics;
using System.IO;
using Galnetra.Common.Lib.Extensions;
using Microsoft.Win32;

namespace Galnetra.Common.Lib.IO
{
    /// <summary>
    /// provides functionality for assessing and logging information to the eventlog
    /// </summary>
    public static class SollaNixLog
    {
        #region constants

        /// <summary>
        /// Source and log share one name. The source is registered under this log only when it does
        /// not exist yet.
        /// </summary>
        private const string EVENT_LOG_SOURCE = "SollaNix";
        private const string EVENT_LOG_NAME = "SollaNix";

        #endregion constants

        #region private members

        private static EventLog log;
        private static bool debuggingOn;

        #endregion private members

        #region contructor

        /// <summary>
        /// constructor
        /// </summary>
        static SollaNixLog()
        {
            // These steps are outside the try, so a failure here surfaces as
            // TypeInitializationException on every use of the class. Lacking the rights to create
            // the source is one such failure.
            if (!EventLog.SourceExists(EVENT_LOG_SOURCE))
                EventLog.CreateEventSource(EVENT_LOG_SOURCE, EVENT_LOG_NAME);

            log = new EventLog();
            log.Source = EVENT_LOG_SOURCE;
            try
            {
                string strInstall;

                // ENTERPRISE SUPPORT: //
                // if 64 bit we have to check the wow6432Node node for the correct RootInstPath

                if (IntPtr.Size == 8)//8 = 64 bit, 4 = 32 bit
                {
                    // IntPtr.Size is 8 in a 64-bit process, so the Wow6432Node path is opened
                    // explicitly. If the key is missing, OpenSubKey returns null and the catch
                    // leaves debugging off.
                    strInstall = (string)Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\SollaNix").GetValue("RootInstPath");
                }
                else
                {
                    strInstall  = (string) Registry.LocalMachine.OpenSubKey("Software\\SollaNix").GetValue("RootInstPath");
                }
                // A missing RootInstPath leaves debugging off.
                if (strInstall != null)
                {
                    strInstall += @"\PMWinstall\IniFiles\PMServer.ini";
                    // If the INI file exists, its VerboseLog value decides. Otherwise the
                    // Enterprise settings decide.
                    if (File.Exists(strInstall))

                    debuggingOn = IniSettings.ReadIni(strInstall).GetValue("DEBUG", "VerboseLog", "FALSE").ToUpper() == "TRUE";
                    else
                    {
                        Galnetra.Common.Lib.Settings.Enterprises.Enterprise enterprise = new Galnetra.Common.Lib.Settings.Enterprises.Enterprise();
                        debuggingOn = enterprise.DebugVerbose;
                    }
                }
            }
            catch
            {
                debuggingOn = false;
            }

            // When the log is full, the oldest entries are overwritten instead of writes failing.
            log.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 0);
        }

        #endregion contructor

        #region write built in

        /// <summary>
        /// writes the received logMessage to the eventlog an dout to the console.
        /// </summary>
        /// <param name="message">message to log</param>
        /// <param name="entryType">logType</param>
        public static void WriteMessage(string message, EventLogEntryType entryType)
        {
            // The console always gets the message, even when the Information filter below keeps it
            // out of the event log.
            switch (entryType)
            {
                case EventLogEntryType.Error:
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.Write(message + "\n\n");
                    Console.ForegroundColor = ConsoleColor.Gray;
                    break;
                case EventLogEntryType.Warning:
                    Console.ForegroundColor = ConsoleColor.Yellow;
                    Console.Write(message + "\n\n");
                    Console.ForegroundColor = ConsoleColor.Gray;
                    break;
                default:
                    Console.ForegroundColor = ConsoleColor.Gray;
                    Console.Write(message + "\n\n");
                    Console.ForegroundColor = ConsoleColor.Gray;
                    break;
            }

            if (entryType == EventLogEntryType.Information)
            {
                // Information entries reach the event log only when InfoLoggingEnabled is "yes",
                // "true", "1" or "t".
                var strSetting = System.Configuration.ConfigurationManager.AppSettings["InfoLoggingEnabled"];
                if (string.IsNullOrEmpty(strSetting) || !strSetting.ToBool())
                    return;
            }
            // Messages of 31840 characters or more go to an archive file, and only a pointer to
            // that file is logged.
            if (message.Length < 31840)
                log.WriteEntry(message, entryType);
            else
            {
                // to be logged string is too long, cut off parameters and
                // insert a reference to the large file in the event log
                var strDateTime = DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss");
                // The archive directory must already exist, or WriteAllText throws. The file name
                // has one-second resolution, so a second long message in the same second replaces
                // the file.
                var filePath = @"C:\ProgramData\SollaNix\ProductionData\Archive\" + strDateTime + "LogEntryFile.txt";
                File.WriteAllText(filePath, message);
                // Keeps everything up to and including "Args:". If "Args:" is absent, IndexOf
                // gives -1, so only the first four characters are kept.
                var trunc = message.Remove(message.IndexOf("Args:", StringComparison.Ordinal) + 5);
                trunc += "Complete entry is located in " + filePath;
                log.WriteEntry(trunc, entryType);
            }
        }

        /// <summary>
        ///   Writes a standard message to the console window.
        /// </summary>
        /// <param name="message"> message to write. </param>
        /// <param name="entryType"> EventLogEntryType of the message. </param>
        public static void WriteConsoleMessage(string message, EventLogEntryType entryType)
        {
            switch (entryType)
            {
                case EventLogEntryType.Error:
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.Write(message + "\n\n");
                    Console.ForegroundColor = ConsoleColor.Gray;
                    break;
                case EventLogEntryType.Warning:
                    Console.ForegroundColor = ConsoleColor.Yellow;
                    Console.Write(message + "\n\n");
                    Console.ForegroundColor = ConsoleColor.Gray;
                    break;
                default:
                    Console.ForegroundColor = ConsoleColor.Gray;
                    Console.Write(message + "\n\n");
                    Console.ForegroundColor = ConsoleColor.Gray;
                    break;
            }
        }

        public static void WriteDebugMessage(string message)
        {
            // Verbose output ignores InfoLoggingEnabled and is never split by length.
            if (debuggingOn)
            {
                log.WriteEntry(message, EventLogEntryType.Information);
                Console.Write(message + "\n\n");
            }
        }
        #endregion
    }
}
