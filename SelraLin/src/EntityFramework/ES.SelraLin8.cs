/*
 * Assignment row linking a MachineID to an ApplicationLaunchSettingsID, keyed by its own
 * MachineApplicationAssignmentsID.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("MachineApplicationAssignments")]
    [DataServiceKeyAttribute("MachineApplicationAssignmentsID")]
    public partial class MachineApplicationAssignments
    {
        public int MachineApplicationAssignmentsID { get; set; }
        public int MachineID { get; set; }
        public int ApplicationLaunchSettingsID { get; set; }
        /// <summary>
        /// When unset, Selected is false and NumberOfSessions is 0. The two virtual navigations
        /// below expose the linked launch settings and machine.
        /// </summary>
        public bool Selected { get; set; }
        public int NumberOfSessions { get; set; }
    
        public virtual ApplicationLaunchSettings ApplicationLaunchSettings { get; set; }
        public virtual Machine Machine { get; set; }
    }
}
