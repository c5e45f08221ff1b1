/*
 * Item record that IItemsHandler returns from Get, Put and Post and pages through
 * ItemPageResource. The unit fields are strings, while ConversionFactor, RoundingMultiple and
 * StockLength are doubles. WastePercent is an int, so fractional percentages cannot be stored.
 * Links, inherited from LinkableResource, starts null.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class ItemResource : LinkableResource
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Notes { get; set; }
        public string TakeoffUnit { get; set; }
        public string OrderUnit { get; set; }
        public double ConversionFactor { get; set; }
        public int WastePercent { get; set; }
        public bool Rounding { get; set; }
        public double RoundingMultiple { get; set; }
        public bool Taxable { get; set; }
        public double StockLength { get; set; }
        public bool Precut { get; set; }
        public bool RolloutLocation { get; set; }
        public bool PrintSchedule { get; set; }
        public bool ListUses { get; set; }
        public bool BOMPhase { get; set; }
        public int ItemGroupId { get; set; }
        public int PurchasingActivityId { get; set; }
        public string ETag { get; set; }
        public string ResultType { get; set; }
        public bool ExcludeFromPO { get; set; }
    }
}
