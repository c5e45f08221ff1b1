namespace Galnetra.WebApi.Shared.Resources
{
    /// <summary>
    /// Subdivision of the division identified by DivisionId; jobs refer to it through SubdivisionId.
    /// </summary>
    public class SubdivisionResource : LinkableResource
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int DivisionId { get; set; }

        public string ETag { get; set; }
    }
}
