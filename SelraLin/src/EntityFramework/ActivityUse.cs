/*
 * Entity row that attaches an activity to where it applies; every link column except ActivityID is
 * nullable, so a row can leave any of category, phase, component, object class or BOM use unset.
 */
using System;

namespace SelraLin.EntityFramework
{


    [System.Data.Services.Common.EntitySetAttribute("ActivityUse")]
    [System.Data.Services.Common.DataServiceKeyAttribute("ActivityUseID")]
    public partial class ActivityUse
    {

        public int ActivityUseID { get; set; }

        public int Sort { get; set; }

        public Nullable<int> CategoryID { get; set; }

        public Nullable<int> BOMPhaseID { get; set; }

        public Nullable<int> ComponentID { get; set; }

        public Nullable<int> ObjectClassID { get; set; }

        public string Location { get; set; }

        public Nullable<int> BOMUseID { get; set; }

        public int ActivityID { get; set; }
    }
}
