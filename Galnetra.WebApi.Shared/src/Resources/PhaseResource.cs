namespace Galnetra.WebApi.Shared.Resources
{
    /// <summary>
    /// Phase (release) of the subdivision identified by SubdivisionId; PhaseSeq orders the phases.
    /// </summary>
    public class PhaseResource : LinkableResource
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int PhaseSeq { get; set; }

        public int SubdivisionId { get; set; }

        public string ETag { get; set; }
    }
}
