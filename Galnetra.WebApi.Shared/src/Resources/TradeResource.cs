/*
 * Trade record with an int Id, name, description and ETag string, plus the inherited Links.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class TradeResource : LinkableResource
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ETag { get; set; }
    }
}
