/*
 * Data service entity for the ServicesLog set; each instance holds one logged event with its time,
 * type, function names and description.
 */
using System;
using System.Data.Services.Common;

namespace SelraLin.Core
{
    [DataServiceKey("ServicesLogId")]
    [EntitySet("ServicesLog")]
    public class ServicesLog
    {
        /// <summary>
        /// Entity key named in DataServiceKey, so each log entry needs a distinct value.
        /// </summary>
        public int ServicesLogId { get; set; }
        public DateTime EventTime { get; set; }
        public string Type { get; set; }
        public string MainFunction { get; set; }
        public string SubFunction { get; set; }
        public string Description { get; set; }
        public string UserName { get; set; }
        public string MachineName { get; set; }
        public string Version { get; set; }
        public string Company { get; set; }

    }
}
