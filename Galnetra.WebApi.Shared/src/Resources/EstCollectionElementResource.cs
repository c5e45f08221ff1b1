/*
 * Holds a collection element's id and name, together with the integer PackageElementId it refers
 * to.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class EstCollectionElementResource
    {
        public int CollectionElementId { get; set; }

        public string CollectionElementName { get; set; }

        public int PackageElementId { get; set; }
    }
}
