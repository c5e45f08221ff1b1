/*
 * Entity holding one option string, keyed by Id; BusinessUnitId is nullable, so a string need not
 * belong to any business unit.
 */
using System;

namespace SelraLin.EntityFramework
{


    [System.Data.Services.Common.EntitySetAttribute("BOMUseOptionStrings")]
    [System.Data.Services.Common.DataServiceKeyAttribute("Id")]
    public partial class BOMUseOptionStrings
    {

        public int Id { get; set; }

        public string OptionString { get; set; }

        public Nullable<int> BusinessUnitId { get; set; }
    }
}
