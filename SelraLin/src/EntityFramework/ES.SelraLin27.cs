/*
 * Task definition for "OrderTasks", keyed by OrderTaskID. OrderTypeID and Priority are nullable,
 * so a task may lack either, and Parameter is free text.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OrderTasks")]
    [DataServiceKeyAttribute("OrderTaskID")]
    public partial class OrderTasks
    {
        public int OrderTaskID { get; set; }
        public Nullable<int> OrderTypeID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<int> Priority { get; set; }
        public string Parameter { get; set; }
    }
}
