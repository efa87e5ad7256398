/*
 * InitService takes a user, category ids and a default category; the getters then expose the
 * related ids as a set and the default id.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksContactCategoryService
    {
        void InitService(Guid userId, IList<Guid> categoryIds, Guid defaultCategoryId);

        ISet<Guid> GetReletedCategoryIds();

        Guid GetDefaultCategoryId();
    }
}
