/*
 * Phase contract with the shared members plus ETag lookups, paged or by id.
 */
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Shared.Interfaces
{
    public interface IPhasesHandler
    {
        PhasePageResource Get(PageRequest pageRequest);
        PhaseResource Get(int Id);
        PhaseResource Put(PhaseResource resource);
        /// <summary>
        /// Unlike the other Post members, takes a nullable estDbId too.
        /// </summary>
        PhaseResource Post(PhaseResource resource, int? estDbId);
        StandardResult Delete(int id);
        ETagPageResource GetETagsForPhases(PageRequest pageRequest);
        ETagResource GetETagForPhase(int id);
    }
}
