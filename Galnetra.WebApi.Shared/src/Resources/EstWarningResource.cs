/*
 * Pairs a warning code string with its description; both are null until set.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class EstWarningResource
    {
        public string WarningCode { get; set; }

        public string WarningDesc { get; set; }
    }
}
