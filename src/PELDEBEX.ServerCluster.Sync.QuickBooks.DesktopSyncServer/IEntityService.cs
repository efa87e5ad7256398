/*
 * Declares a generic asynchronous contract over QuickBooks entities, where TItem is the full
 * entity type and THeader is the type of header-only listings.
 */
using QBFC13Lib;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IEntityService<TItem,THeader>
    {
        /// <summary>
        /// Both loads take a nullable modifiedAfter that defaults to null, so callers may omit the
        /// date.
        /// </summary>
        Task<IList<THeader>> LoadAllHeader(DateTime? modifiedAfter = default);
        Task<IList<TItem>> LoadAll(DateTime? modifiedAfter = default);
        Task<TItem> Get(string id);
        /// <summary>
        /// Returns the QBFC base interface rather than the mapped TItem.
        /// </summary>
        Task<IQBBase> GetQbBase(string id);
        Task<TItem> Save(TItem entity);
        Task<TItem> Update(TItem entity);
        Task Delete(string id);
    }
}
