using System.Collections.Generic;

namespace Galnetra.WebApi.Shared.Resources
{
    /// <summary>
    /// Package element of an assembly detail line, with the collection elements that belong to it
    /// through AsmPackageElementId.
    /// </summary>
    public class AsmPackageElementResource
    {
        public int AsmPackageElementId { get; set; }

        public string PackageElementName { get; set; }

        public List<AsmCollectionElementResource> CollectionElements { get; set; }
    }
}
