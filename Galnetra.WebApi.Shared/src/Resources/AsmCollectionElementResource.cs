/*
 * Holds a collection element's id and name, plus the integer AsmPackageElementId it points to.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class AsmCollectionElementResource
    {
        public int AsmCollectionElementId { get; set; }

        public string CollectionElementName { get; set; }

        public int AsmPackageElementId { get; set; }
    }
}
