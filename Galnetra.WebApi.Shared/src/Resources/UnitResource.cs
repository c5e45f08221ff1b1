/*
 * Unit record. Decimal is an int, not the decimal type, and Unit and ResultType are plain strings.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class UnitResource : LinkableResource
    {
        public int Id { get; set; }
        public string Unit { get; set; }
        public int Decimal { get; set; }
        public string ResultType { get; set; }
        public string ETag { get; set; }
    }
}
