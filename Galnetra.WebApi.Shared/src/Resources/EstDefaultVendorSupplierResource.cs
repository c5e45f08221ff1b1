/*
 * Holds just a short name and a long name string for a default vendor supplier.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class EstDefaultVendorSupplierResource
    {
        public string ShortName { get; set; }

        public string LongName { get; set; }
    }
}
