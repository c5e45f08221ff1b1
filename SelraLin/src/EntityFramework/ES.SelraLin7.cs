/*
 * Machine entity keyed by MachineID, with a Name and four collections of related rows: error log
 * entries, application assignments, command log entries and company settings.
 */
namespace SelraLin.EntityFramework
{
    using System.Collections.Generic;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("Machine")]
    [DataServiceKeyAttribute("MachineID")]
    public partial class Machine
    {
        /// <summary>
        /// All four collections are created as empty HashSets, so a freshly constructed machine
        /// exposes empty rather than null collections.
        /// </summary>
        public Machine()
        {
            this.ErrorLog = new HashSet<ErrorLog>();
            this.MachineApplicationAssignments = new HashSet<MachineApplicationAssignments>();
            this.CommandLog = new HashSet<CommandLog>();
            this.CompanySettings = new HashSet<CompanySettings>();
        }
    
        public int MachineID { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<ErrorLog> ErrorLog { get; set; }
        public virtual ICollection<MachineApplicationAssignments> MachineApplicationAssignments { get; set; }
        public virtual ICollection<CommandLog> CommandLog { get; set; }
        public virtual ICollection<CompanySettings> CompanySettings { get; set; }
    }
}
