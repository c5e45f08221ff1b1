/*
 * Declares job estimate operations. Get and Delete take string ids rather than ints, and there are
 * no ETag lookups.
 */
using Galnetra.WebApi.Shared.Resources;


namespace Galnetra.WebApi.Shared.Interfaces
{
	public interface IJobEstimatesHandler
	{
        JobEstimatePageResource Get(PageRequest pageRequest);
        JobEstimateResource Get(string id);
        JobEstimateResource Put(JobEstimateResource resource);
        JobEstimateResource Post(JobEstimateResource resource);
        StandardResult Delete(string id);
	}
}
