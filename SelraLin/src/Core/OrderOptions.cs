/*
 * Data service entity in set OrderOptions, keyed by OrderOptionID, holding a nullable OrderID with
 * an OptionName string.
 */
namespace SelraLin.Core
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("OrderOptionID")]
	[EntitySet("OrderOptions")]
    public partial class OrderOptions
    {
    	public int OrderOptionID { get; set; }
    	public Nullable<int> OrderID { get; set; }
    	public string OptionName { get; set; }
    }
}
