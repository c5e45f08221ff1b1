using System;
using System.IO;
using System.Diagnostics;

namespace Galnetra.Common.Lib.IO
{
    /// <summary>
    /// log writer, mostly providing writing functionality for text files
    /// </summary>
    public class TextLogWriter
    {
        /// <summary>
        /// Every WriteLog call opens the file for append and closes it again, so no handle stays
        /// open between writes.
        /// </summary>
        private StreamWriter writer;
        private bool opened;
        private string filename;

        /// <summary>
        /// handles log entry events
        /// </summary>
        /// <param name="sender">object thta's creating the event</param>
        /// <param name="e"></param>
        public delegate void LogChangedEventHandler(object sender, TextLogWriterEventArgs e);
        public event LogChangedEventHandler LogChanged;

        /// <summary>
        /// opens the file that is being written to
        /// </summary>
        /// <returns>true if opened</returns>
        private bool OpenLog()
        {
            // opened is true only between the OpenLog and CloseLog calls in WriteLog.
            if (opened == true)
                return true; // Already opened - don't reopen...

            this.writer = new StreamWriter(filename, /*append */true);
            return true;
        }

        /// <summary>
        /// closes the file
        /// </summary>
        /// <returns></returns>
        private bool CloseLog()
        {
            if (opened == false)
                return false;

            this.writer.Flush();
            this.writer.Close();
            return false;
        }

        /// <summary>
        /// name of the file to log to
        /// </summary>
        public string Filename
        {
            get { return filename; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="filename">filename to log to</param>
        public TextLogWriter(string filename)
        {
            // The directory is created before ".txt" is added. An empty directory means the
            // current one.
            string path = Path.GetDirectoryName(filename);

            if (Directory.Exists(path) == false && path != "")
                Directory.CreateDirectory(path);
            // The comparison is case-sensitive. "app.log" becomes "app.log.txt", and "app.TXT"
            // becomes "app.TXT.txt".
            if (Path.GetExtension(filename) != ".txt")
                filename = filename + ".txt";

            this.filename = filename;
        }

        /// <summary>
        /// opens the log file in the default text viewer.
        /// </summary>
        public void OpenLogWithTextViewer()
        {
            System.Diagnostics.Process.Start(filename);
        }

        /// <summary>
        /// deletes the log file
        /// </summary>
        public void DeleteLog()
        {
            if (File.Exists(filename))
                File.Delete(filename);
        }

        /// <summary>
        /// writes a log entry to the log file
        /// </summary>
        /// <param name="logMessage">entry to log</param>
        public void WriteLog(string logMessage)
        {
            // CloseLog runs in the finally block, so the file is flushed and closed even when
            // writing or a LogChanged handler throws.
            this.opened = OpenLog();
            try
            {
                DateTime logDate = DateTime.Now;
                // HH is the 24-hour clock, so 14:05:09 is written as 14:05:09.
                string logEntry = string.Format("[{0}] {1}", logDate.ToString("yyyy-MM-dd HH:mm:ss"), logMessage);
                TextLogWriterEventArgs args = new TextLogWriterEventArgs(logEntry, logDate, logMessage);
                // An empty message writes a blank line with no timestamp. The event arguments
                // still carry the stamped entry.
                if (logMessage != "")
                    writer.WriteLine(logEntry);
                else
                    writer.WriteLine(string.Empty);

                if (LogChanged != null)
                    LogChanged(this, args);
            }
            finally
            { this.opened = CloseLog(); }
        }

       /// <summary>
       /// removes entries from the log file.
       /// </summary>
       /// <param name="entriesToKeep">the number of entries to retain</param>
        public void GroomLog(Int32 entriesToKeep)
        {
        }
        
        /// <summary>
        /// throws an event to any updateed listeners.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnLogChanged(TextLogWriterEventArgs e)
        {
            // WriteLog raises LogChanged directly, so an override of this method does not see its
            // entries.
            if (LogChanged != null)
                LogChanged(this, e);
        }
    }
    
    /// <summary>
    /// event to fire when logging
    /// </summary>
    public class TextLogWriterEventArgs : EventArgs
    {
        /// <summary>
        /// LogEntry is the stamped line, and LogMessage is the caller's text as given.
        /// </summary>
        private string logEntry;
        private DateTime logTime;
        private string logMessage;

        /// <summary>
        /// entry of the eventlog
        /// </summary>
        public string LogEntry
        {
            get { return logEntry; }
        }
        /// <summary>
        /// time of the log entry
        /// </summary>
        public DateTime LogTime
        {
            get { return logTime; }
        }

        /// <summary>
        /// the message for the log entry
        /// </summary>
        public string LogMessage
        {
            get { return logMessage; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="logEntry">entry</param>
        /// <param name="logTime">entry time</param>
        /// <param name="logMessage">entry message</param>
        public TextLogWriterEventArgs(string logEntry, DateTime logTime, string logMessage)
        {
            this.logEntry = logEntry;
            this.logTime = logTime;
            this.logMessage = logMessage;
        }
    }
}
