using System;

namespace Galnetra.WebApi.Shared.Resources
{
    /// <summary>
    /// One takeoff quantity on a job estimate, named by its collection element.
    /// </summary>
    public class EstTakeoffResource
    {
        public Guid CubitId { get; set; }

        public int CollectionElementId { get; set; }

        public string CollectionElementName { get; set; }

        public double Quantity { get; set; }

        public string Unit { get; set; }
    }
}
