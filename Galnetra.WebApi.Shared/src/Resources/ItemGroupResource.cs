/*
 * Item group record used by the Get, Put and Post of IItemGroupsHandler. It inherits a Links list
 * that starts null.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class ItemGroupResource : LinkableResource
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int DefaultActivityId { get; set; }
        public string ETag { get; set; }
    }
}
