/*
 * Success flag and message that each handler's Delete returns.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class StandardResult
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }
}
