/*
 * Describes an option category by code and description, with its option type code and description
 * and an int default markup type and amount.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class OptionCategoryResource : LinkableResource
    {
        public int Id { get; set; }
        
        public string OptionCategoryCode { get; set; }

        public string OptionCategoryDescription { get; set; }

        public int DefMarkupType { get; set; }

        public int DefMarkupAmount { get; set; }

        public string OptionTypeCode { get; set; }

        public string OptionTypeDescription { get; set; }
    }
}
