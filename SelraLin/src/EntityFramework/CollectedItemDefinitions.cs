/*
 * Entity for an item definition that belongs to one source program and owns its property
 * definitions, with in-memory extras: a list of custom collect codes and a string-keyed property
 * lookup. IsCommon reports whether the item is mapped to one of two shared program names.
 */
using System.Data.Entity;
using System;
using System.Collections.Generic;

namespace SelraLin.EntityFramework
{
    [System.Data.Services.Common.EntitySetAttribute("CollectedItemDefinitions")]
    [System.Data.Services.Common.DataServiceKeyAttribute("ItemDefinitionId")]
    public partial class CollectedItemDefinitions
    {
        public CollectedItemDefinitions()
        {
            // The property set starts empty so definitions can be added at once;
            // PropertyDictionary, by contrast, starts null and must be assigned before use.
            this.CollectedPropertyDefinitions = new HashSet<CollectedPropertyDefinitions>();
        }

        public int ItemDefinitionId { get; set; }

        public int SourceProgramId { get; set; }

        public string Name { get; set; }

        public string MappedProgramName { get; set; }

        public string LastModifiedBy { get; set; }

        public System.DateTime LastModifedTime { get; set; }

        public bool Ignore { get; set; }

        public virtual CollectedSourcePrograms CollectedSourcePrograms { get; set; }

        public virtual ICollection<CollectedPropertyDefinitions> CollectedPropertyDefinitions { get; set; }

        /// <summary>
        /// Being a field rather than a property, Entity Framework does not map it, so it is never
        /// loaded from or saved to the database; each instance gets its own empty list.
        /// </summary>
        public System.Collections.Generic.List<CustomCollectCodes> CustomCodes = new List<CustomCollectCodes>();

        public System.Collections.Generic.Dictionary<string, CollectedPropertyDefinitions> PropertyDictionary { get; set; }

        public bool IsCommon()
        {
            bool isCommon = false;

            // The match is exact and case-sensitive, so "aca_common" gives false; a null
            // MappedProgramName also gives false.
            if (MappedProgramName == "ACA_COMMON" || MappedProgramName == "REVIT_COMMON")
            {
                isCommon = true;
            }

            return isCommon;

        }

    }
}
