using System.Collections.Generic;

namespace Galnetra.WebApi.Shared.Resources
{
    /// <summary>
    /// Package element of an estimate line item, with the collection elements that belong to it
    /// through PackageElementId.
    /// </summary>
    public class EstPackageElementResource
    {
        public int PackageElementId { get; set; }

        public string PackageElementName { get; set; }

        public List<EstCollectionElementResource> CollectionElements { get; set; }
    }
}
