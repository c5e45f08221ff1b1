/*
 * Entity for a program that items are collected from, with ignore and user-defined flags, audit
 * fields and the item definitions that belong to it.
 */
using System;
using System.Collections.Generic;

namespace SelraLin.EntityFramework
{


    [System.Data.Services.Common.EntitySetAttribute("CollectedSourcePrograms")]
    [System.Data.Services.Common.DataServiceKeyAttribute("SourceProgramId")]
    public partial class CollectedSourcePrograms
    {
        public CollectedSourcePrograms()
        {
            // An empty set on construction lets item definitions be added to a new program before
            // it is saved.
            this.CollectedItemDefinitions = new HashSet<CollectedItemDefinitions>();
        }

        public int SourceProgramId { get; set; }

        public string ProgramName { get; set; }

        public string LastModifiedBy { get; set; }

        public System.DateTime LastModifiedTime { get; set; }

        public bool Ignore { get; set; }

        public bool UserDefined { get; set; }

        public virtual ICollection<CollectedItemDefinitions> CollectedItemDefinitions { get; set; }
    }
}
