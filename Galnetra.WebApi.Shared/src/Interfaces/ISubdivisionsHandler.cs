/*
 * Subdivision contract with the shared members, ETag reads paged or by id, and a per-subdivision
 * job page.
 */
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Shared.Interfaces
{
    public interface ISubdivisionsHandler
    {
        SubdivisionPageResource Get(PageRequest pageRequest);
        SubdivisionResource Get(int id);
        SubdivisionResource Put(SubdivisionResource resource);
        SubdivisionResource Post(SubdivisionResource resource);
        StandardResult Delete(int id);
        ETagPageResource GetETagsForSubdivisions(PageRequest pageRequest);
        ETagResource GetETagForSubdivision(int id);
        /// <summary>
        /// Takes a subdivision id and a PageRequest, yielding JobPageResource.
        /// </summary>
        JobPageResource GetJobsForSubdivision(int id, PageRequest pageRequest);
    }
}
