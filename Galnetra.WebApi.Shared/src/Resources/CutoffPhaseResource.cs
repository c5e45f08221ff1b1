/*
 * Describes one cutoff phase by name and sequence number, with an integer DivisionId and an ETag
 * string.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class CutoffPhaseResource : LinkableResource
    {
        public int Id { get; set; }

        public string CutoffPhase { get; set; }

        public int CutoffPhaseSeq { get; set; }

        public int DivisionId { get; set; }

        public string ETag { get; set; } 
    }
}
