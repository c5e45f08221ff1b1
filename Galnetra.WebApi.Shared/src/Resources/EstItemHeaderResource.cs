/*
 * Describes an estimate heading with its index, parent header id and EstActivityId; HeadingId is a
 * string here but an int on EstEstimateDetailResource.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class EstItemHeaderResource
    {
        public int ItemHeaderId { get; set; }

        public string HeadingId { get; set; }

        public string EstimateHeading { get; set; }
        
        public int ParentEstHeaderId { get; set; }

        public string HeadingIndex { get; set; }

        public int EstActivityId { get; set; }
    }
}
