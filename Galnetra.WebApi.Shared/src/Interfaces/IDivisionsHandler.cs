/*
 * Declares division operations: paged and by-id Get, Put/Post that return the resource, a Delete
 * that returns StandardResult, and ETag lookups. GetJobs and GetSubdivisions page the records
 * related to the division with the given int id.
 */
using Galnetra.WebApi.Shared.Resources;


namespace Galnetra.WebApi.Shared.Interfaces
{
	public interface IDivisionsHandler
	{
	    DivisionPageResource Get(PageRequest pageRequest);
	    DivisionResource Get(int id);
        DivisionResource Put(DivisionResource resource);
        DivisionResource Post(DivisionResource resource);
        StandardResult Delete(int id);
        ETagResource GetETagForDivision(int id);
        ETagPageResource GetETagsForDivisions(PageRequest pageRequest);
	    JobPageResource GetJobs(int id, PageRequest pageRequest);
	    SubdivisionPageResource GetSubdivisions(int id, PageRequest pageRequest);
    }
}
