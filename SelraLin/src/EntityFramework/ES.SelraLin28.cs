/*
 * Order type lookup keyed by OrderTypeID, with a name, a description, a nullable Priority and an
 * IsProcessType flag that is false unless set.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OrderTypes")]
    [DataServiceKeyAttribute("OrderTypeID")]
    public partial class OrderTypes
    {
        public int OrderTypeID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<int> Priority { get; set; }
        public bool IsProcessType { get; set; }
    }
}
