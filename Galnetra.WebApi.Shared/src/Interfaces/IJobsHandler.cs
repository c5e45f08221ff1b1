/*
 * Declares job operations keyed by string ids: paged and by-id Get, Put/Post, a Delete that
 * returns StandardResult, and ETag lookups by id or page.
 */
using Galnetra.WebApi.Shared.Resources;


namespace Galnetra.WebApi.Shared.Interfaces
{
	public interface IJobsHandler
	{
        JobPageResource Get(PageRequest pageRequest);
        JobResource Get(string id);
        JobResource Put(JobResource resource);
        JobResource Post(JobResource resource);
        StandardResult Delete(string id);
        ETagPageResource GetETagsForJobs(PageRequest pageRequest);
        ETagResource GetETagForJob(string id);
	}
}
