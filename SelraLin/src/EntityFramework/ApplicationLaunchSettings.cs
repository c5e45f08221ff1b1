/*
 * Entity describing how to start an application, with a target, a start-in folder and arguments,
 * plus the machine assignments that refer to these settings.
 */
using System.Collections.Generic;

namespace SelraLin.EntityFramework
{
    [System.Data.Services.Common.EntitySetAttribute("ApplicationLaunchSettings")]
    [System.Data.Services.Common.DataServiceKeyAttribute("ApplicationLaunchSettingsID")]
    public partial class ApplicationLaunchSettings
    {

        public ApplicationLaunchSettings()
        {
            // Starting with an empty set means a newly built instance never has a null collection,
            // so callers can add assignments at once without a check.
            this.MachineApplicationAssignments = new HashSet<MachineApplicationAssignments>();
        }

        public int ApplicationLaunchSettingsID { get; set; }

        public string Name { get; set; }

        public string Target { get; set; }

        public string StartIn { get; set; }

        public string Arguments { get; set; }

        public virtual ICollection<MachineApplicationAssignments> MachineApplicationAssignments { get; set; }
    }
}
