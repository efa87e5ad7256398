/*
 * Declares index loading operations: fetching deletion ids, loading index records by update
 * method, and updating one entity's index fields.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Index
{
    #region IIndexService

    public interface IIndexService
    {
        IList<Guid> LoadAllDeleteIds();
        IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate);
        void UpdateIndexFields(Guid entityId);
    }

    #endregion
}
