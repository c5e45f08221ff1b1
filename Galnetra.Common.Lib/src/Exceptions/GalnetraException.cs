/*
 * Exception type that logs itself at construction time: each public constructor passes the message
 * and a stack trace to SollaNixLog.WriteMessage as an Error entry.
 */
using System;
using Galnetra.Common.Lib.IO;

namespace Galnetra.Common.Lib.Exceptions
{
    [Serializable()]
    public class GalnetraException : System.Exception
    {
        private GalnetraException() { }

        public GalnetraException(string message)
            : base(message) 
        {
            //Write to the event log
            SollaNixLog.WriteMessage("\r\n" + message + "\r\n" + this.StackTrace, System.Diagnostics.EventLogEntryType.Error);

        }

        /// <summary>
        /// Logs the inner exception's message and stack trace rather than this instance's, so the
        /// logged text shows where the wrapped failure arose.
        /// </summary>
        public GalnetraException(string message, System.Exception innerException)
            : base(message, innerException) 
        {
            //Write to the event log
            SollaNixLog.WriteMessage("\r\n" + message + "\r\n" + innerException.Message + "\r\n" + innerException.StackTrace, System.Diagnostics.EventLogEntryType.Error);
        }
        

        private GalnetraException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
