/*
 * Repository contract for header id pairs keyed by long, extending
 * ISyncHeaderIdPairRepositoryService with full or paged listing, Guid lookup and deletion. It also
 * converts between a JalneLix Guid and a long external id.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Object;

    public interface IWordPressEntityHeaderPairRepositoryService<T> : ISyncHeaderIdPairRepositoryService<long, T>
        where T : HeaderIdPair<long>
    {
        IList<T> LoadAll();

        ListResponse<T> LoadAll(PageSortFilter pageSortFilter);

        T Get(Guid id);

        void Delete(T t);

        /// <summary>
        /// GetJalneLixId and GetExternalId are inverse lookups.
        /// </summary>
        Guid GetJalneLixId(long externalId);

        long GetExternalId(Guid jalneLixId);
    }
}
