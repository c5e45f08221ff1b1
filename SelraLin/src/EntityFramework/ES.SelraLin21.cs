/*
 * Option row tied to an order through the nullable OrderID, exposed as the "OrderOptions" set
 * keyed by OrderOptionID.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OrderOptions")]
    [DataServiceKeyAttribute("OrderOptionID")]
    public partial class OrderOptions
    {
        public int OrderOptionID { get; set; }
        public Nullable<int> OrderID { get; set; }
        public string OptionName { get; set; }
        public string Description { get; set; }
        public string OptCategory { get; set; }
        public string OptLocation { get; set; }
        /// <summary>
        /// The three flag fields are byte arrays rather than bools, so callers must read the bytes
        /// themselves. A null array holds no value, and IsVisibleBasedOnVisibilityMode is a
        /// nullable bool.
        /// </summary>
        public byte[] OptCADFlag { get; set; }
        public byte[] ShowOnStartSheetFlag { get; set; }
        public byte[] ShowOnFrontPageFlag { get; set; }
        public Nullable<int> SortOrder { get; set; }
        public string VisibilityMode { get; set; }
        public Nullable<bool> IsVisibleBasedOnVisibilityMode { get; set; }
        public string OptValDescriptionOverride { get; set; }
    }
}
