/*
 * Entity for a business unit with a level number; ParentBusinessUnitID is nullable, so a unit may
 * have no parent while others point to theirs, letting units nest.
 */
using System;

namespace SelraLin.EntityFramework
{


    [System.Data.Services.Common.EntitySetAttribute("BusinessUnits")]
    [System.Data.Services.Common.DataServiceKeyAttribute("BusinessUnitID")]
    public partial class BusinessUnits
    {

        public int BusinessUnitID { get; set; }

        public string Name { get; set; }

        public int LevelID { get; set; }

        public Nullable<int> ParentBusinessUnitID { get; set; }
    }
}
