namespace Galnetra.WebApi.Shared.Resources
{
    /// <summary>
    /// Division record; jobs and subdivisions refer to it through DivisionId.
    /// </summary>
    public class DivisionResource : LinkableResource
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string ETag { get; set; }
    }
}
