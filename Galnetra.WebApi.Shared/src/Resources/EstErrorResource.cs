/*
 * Pairs an error code string with its description; both are null until set.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class EstErrorResource
    {
        public string ErrorCode { get; set; }

        public string ErrorDesc { get; set; }

    }
}
