/*
 * Declares estimate operations. Put and Post take a whole TakeoffWorksheetResource but return a
 * TakeoffEstimateResource, and there are no ETag lookups.
 */
using Galnetra.WebApi.Shared.Resources;


namespace Galnetra.WebApi.Shared.Interfaces
{
	public interface IEstimatesHandler
	{
        TakeoffEstimatePageResource Get(PageRequest pageRequest);
        TakeoffEstimateResource Get(int id);
        TakeoffEstimateResource Put(TakeoffWorksheetResource resource);
        TakeoffEstimateResource Post(TakeoffWorksheetResource resource);

        StandardResult Delete(int id);
	}
}
