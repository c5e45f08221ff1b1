namespace Galnetra.WebApi.Shared.Resources
{
    /// <summary>
    /// Paged list of takeoff estimates. It adds nothing beyond PageableResource.
    /// </summary>
    public class TakeoffEstimatePageResource : PageableResource<TakeoffEstimateResource>
    {
    }
}
