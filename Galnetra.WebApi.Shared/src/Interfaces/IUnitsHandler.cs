/*
 * Unit contract with paged and by-id Get, Put, Post and Delete, plus ETag reads for a page of
 * units or one unit id.
 */
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Shared.Interfaces
{
    public interface IUnitsHandler
    {
        UnitPageResource Get(PageRequest pageRequest);
        UnitResource Get(int id);
        UnitResource Put(UnitResource resource);
        UnitResource Post(UnitResource resource);
        StandardResult Delete(int id);
        ETagPageResource GetETagsForUnits(PageRequest pageRequest);
        ETagResource GetETagForUnit(int id);
    }
}
