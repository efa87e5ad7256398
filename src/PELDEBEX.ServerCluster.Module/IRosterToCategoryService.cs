/*
 * Declares persistence operations for roster-to-category link records, in the same shape as the
 * gathering link service: save, load, get, update, delete by record or id, and list all, whole or
 * paged.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Module
{
    public interface IRosterToCategoryService : IObjectService
    {
        RosterToCategory Save(RosterToCategory rosterToCategory);
        RosterToCategory Load(Guid id);
        RosterToCategory Get(Guid id);
        RosterToCategory Update(RosterToCategory rosterToCategory);
        void Delete(RosterToCategory rosterToCategory);
        void Delete(Guid id);
        ListResponse<RosterToCategory> LoadAll(PageSortFilter pageSortFilter);
        System.Collections.Generic.IList<RosterToCategory> LoadAll();
    }
}
