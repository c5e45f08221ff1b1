/*
 * Data service entity in set Components, keyed by ComponentID. It has text fields, a required bool
 * BOMPhase and nullable numbers, of which UnitCost is decimal while WasteFactor and StockLength
 * are double.
 */
namespace SelraLin.Company
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("ComponentID")]
	[EntitySet("Components")]
    public partial class Components
    {
    	public int ComponentID { get; set; }
    	public string UPMCode { get; set; }
    	public string Description { get; set; }
    	public Nullable<int> Unit { get; set; }
    	public Nullable<int> CategoryID { get; set; }
    	public string Packaging { get; set; }
    	public string Notes { get; set; }
    	public Nullable<double> WasteFactor { get; set; }
    	public Nullable<decimal> UnitCost { get; set; }
    	public Nullable<double> StockLength { get; set; }
    	public string Precut { get; set; }
    	public string RolloutLocation { get; set; }
    	public string RolloutUse { get; set; }
    	public bool BOMPhase { get; set; }
    
        /// <summary>
        /// This is virtual so an EF proxy can lazy-load it. When proxies are off, it stays null
        /// until it is loaded explicitly or fixed up from rows the context already tracks.
        /// </summary>
        public virtual Units Units { get; set; }
    }
}
