/*
 * Purchasing activity record. TradeId, SActivityId and MasterId are non-nullable ints, so they
 * read 0 when unset. ReleaseCode and DefaultPhaseCode are free strings, and ETag is a plain string
 * that this class never fills in.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class PurchasingActivityResource : LinkableResource
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Notes { get; set; }
        public bool LocationSort { get; set; }
        public bool SelectionSort { get; set; }
        public int TradeId { get; set; }
        public string ReleaseCode { get; set; }
        public bool DeletedFromPE { get; set; }
        public int SActivityId { get; set; }
        public int MasterId { get; set; }
        public bool IncludeSelectionsOnPO { get; set; }
        public bool Taxable { get; set; }
        public string DefaultPhaseCode { get; set; }
        public string ETag { get; set; }
    }
}
