/*
 * Holds just a short name and a long name for the selected vendor supplier.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class EstSelectedVendorSupplierResource
    {
        public string ShortName { get; set; }

        public string LongName { get; set; }
    }
}
