/*
 * Error record for the "ErrorLog" set, keyed by ErrorLogID. Each entry links to its error type,
 * machine and user, and optionally to an order and a model. It also carries version strings and
 * free-text context.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("ErrorLog")]
    [DataServiceKeyAttribute("ErrorLogID")]
    public partial class ErrorLog
    {
        public int ErrorLogID { get; set; }
        /// <summary>
        /// ModelID and OrderID are nullable, so an error can be logged outside any model or order.
        /// ErrorTypeID, MachineID and UserID are required ints.
        /// </summary>
        public Nullable<int> ModelID { get; set; }
        public Nullable<int> OrderID { get; set; }
        public int ErrorTypeID { get; set; }
        public int MachineID { get; set; }
        public int UserID { get; set; }
        public System.DateTime ErrorTime { get; set; }
        public string ClientVersion { get; set; }
        public string DatabaseVersion { get; set; }
        public string ServiceVersion { get; set; }
        public string DrawingFile { get; set; }
        public string MainFunction { get; set; }
        public string SubFunction { get; set; }
        public string Description { get; set; }
    
        /// <summary>
        /// These navigations are virtual so that Entity Framework proxies can load the related rows
        /// when they are first accessed.
        /// </summary>
        public virtual ErrorType ErrorType { get; set; }
        public virtual Machine Machine { get; set; }
        public virtual Orders Orders { get; set; }
        public virtual User User { get; set; }
        public virtual Model Model { get; set; }
    }
}
