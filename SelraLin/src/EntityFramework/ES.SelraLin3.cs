/*
 * Flat error log row for the "ErrorLogWebView" set. Here Model, User, Machine and ErrorType are
 * plain strings instead of the navigation objects used by ErrorLog.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("ErrorLogWebView")]
    [DataServiceKeyAttribute("ErrorLogID", "ErrorTime", "Model", "User", "Machine", "ErrorType")]
    public partial class ErrorLogWebView
    {
        /// <summary>
        /// The key combines ErrorLogID, ErrorTime and the four string columns Model, User, Machine
        /// and ErrorType. All six must be set to address a row through the data service, and
        /// renaming any of them means updating the key attribute above.
        /// </summary>
        public int ErrorLogID { get; set; }
        public System.DateTime ErrorTime { get; set; }
        public string DrawingFile { get; set; }
        public string MainFunction { get; set; }
        public string SubFunction { get; set; }
        public Nullable<int> OrderID { get; set; }
        public string Description { get; set; }
        public string SourceModelName { get; set; }
        public string NewModelName { get; set; }
        public string SourceModelPath { get; set; }
        public string NewModelPath { get; set; }
        public string Status { get; set; }
        public string Model { get; set; }
        public string User { get; set; }
        public string Machine { get; set; }
        public string ErrorType { get; set; }
        public Nullable<int> MasterSetID { get; set; }
        public string OrderDescription { get; set; }
        public string ClientVersion { get; set; }
        public string DatabaseVersion { get; set; }
        public string ServiceVersion { get; set; }
    }
}
