/*
 * Declares persistence operations for the link records between gatherings and categories: save,
 * load, get and update single records, delete by record or by id, and list all, either whole or
 * with paging, sorting and filtering.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Module
{
    public interface IGatheringToCategoryService : IObjectService
    {
        GatheringToCategory Save(GatheringToCategory gatheringToCategory);
        GatheringToCategory Load(Guid id);
        GatheringToCategory Get(Guid id);
        GatheringToCategory Update(GatheringToCategory gatheringToCategory);
        void Delete(GatheringToCategory gatheringToCategory);
        void Delete(Guid id);
        ListResponse<GatheringToCategory> LoadAll(PageSortFilter pageSortFilter);
        System.Collections.Generic.IList<GatheringToCategory> LoadAll();
    }
}
