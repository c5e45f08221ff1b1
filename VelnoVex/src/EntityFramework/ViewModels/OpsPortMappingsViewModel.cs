/*
 * Carries one row of process status for display: the port and ops IDs, the order and model
 * details, the current task and the related times.
 */
using System;

namespace VelnoVex.EntityFramework.ViewModels
{
    public class OpsPortMappingsViewModel
    {
        /// <summary>
        /// ProcessID is the only non-nullable member and reads 0 when unset; every other member
        /// stays null when no value is given.
        /// </summary>
        public int ProcessID { get; set; }
        public int? PortMapping { get; set; }
        public int? OpsID { get; set; }
        public string Status { get; set; }
        public int? OrderId { get; set; }
        public string OrderType { get; set; }
        public string NewModelName { get; set; }
        public string NewModelPath { get; set; }
        public string SourceModelName { get; set; }
        public string SourceModelPath { get; set; }
        public string CurrentTask { get; set; }
        public TimeSpan? ProcessTime { get; set; }
        public int? MasterSetID { get; set; }
        public DateTime? OrderStartTime { get; set; }
        public DateTime? LastUpdated { get; set; }
        public TimeSpan? TimeSinceCheckIn { get; set; }
    }
}
