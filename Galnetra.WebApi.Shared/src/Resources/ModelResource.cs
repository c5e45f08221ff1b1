/*
 * Model record with an int Id and an int Size. Unlike most records here, it has no ETag.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class ModelResource : LinkableResource
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Notes { get; set; }
        public int Size { get; set; }
    }
}
