/*
 * Option record. Category, Scope and Type are plain ints with no enum attached here. ModelId has
 * the same int type as ModelResource.Id. There is no ETag, and Links starts null.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class OptionResource : LinkableResource
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string Notes { get; set; }
        public int Category { get; set; }
        public int Scope { get; set; }
        public int Type { get; set; }
        public int Size { get; set; }
        public string Unit { get; set; }
        public bool IsStandard { get; set; }
        public bool IsElevation { get; set; }
        public int ModelId { get; set; }
    }
}
