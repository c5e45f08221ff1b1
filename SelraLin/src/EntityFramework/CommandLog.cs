/*
 * Entity recording one command run: which user ran it, on which machine and model, and its start
 * and end times, with virtual navigations to the user, machine and model rows.
 */
using System;

namespace SelraLin.EntityFramework
{
    [System.Data.Services.Common.EntitySetAttribute("CommandLog")]
    [System.Data.Services.Common.DataServiceKeyAttribute("CommandLogId")]
    public partial class CommandLog
    {

        public int CommandLogId { get; set; }

        public string CommandName { get; set; }

        public int UserId { get; set; }

        public int MachineId { get; set; }

        public int ModelId { get; set; }

        public System.DateTime CommandStartTime { get; set; }

        /// <summary>
        /// CommandEndTime is not nullable, so a row cannot be saved without an end value; the run's
        /// duration is end minus start.
        /// </summary>
        public System.DateTime CommandEndTime { get; set; }

        public virtual Machine Machine { get; set; }

        public virtual Model Model { get; set; }

        public virtual User User { get; set; }
    }
}
