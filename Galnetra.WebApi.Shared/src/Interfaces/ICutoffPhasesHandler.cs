/*
 * Declares cutoff phase reads, Put/Post that return the resource, a Delete that returns
 * StandardResult, and ETag lookups. The paged calls pass a divId of 0 when the caller omits it.
 */
using Galnetra.WebApi.Shared.Resources;


namespace Galnetra.WebApi.Shared.Interfaces
{
	public interface ICutoffPhasesHandler
	{
        CutoffPhasePageResource Get(PageRequest pageRequest, int divId = 0);
	    CutoffPhaseResource Get(int id);
        CutoffPhaseResource Put(CutoffPhaseResource resource);
        CutoffPhaseResource Post(CutoffPhaseResource resource);
        StandardResult Delete(int id);
        ETagResource GetETagForCutoffPhase(int id);
        ETagPageResource GetETagsForCutoffPhases(PageRequest pageRequest, int divId = 0);
	}
}
