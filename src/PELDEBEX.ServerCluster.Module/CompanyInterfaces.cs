/*
 * Declares the contracts for storing company history and for company-to-project sync headers. The
 * header service adds two bulk loads, each returning headers keyed by Guid: one picks them by the
 * last synced time and the other by an explicit list of ids.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using Spring.Data.Common;
using Spring.Transaction.Interceptor;
using System.Collections.Generic;
using System.Linq;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ICompanyHistoryDao : IObjectHistoryDao<CompanyHistory>
    {
    }

    public interface ICompanyHistoryService : IObjectHistoryService<CompanyHistory>
    {
    }

    public interface ICompanyToProjectSyncHeaderService : IObjectHeaderService<CompanyToProjectSyncHeader>
    {
        IDictionary<Guid, CompanyToProjectSyncHeader> LoadAll(DateTime lastSyncedDateTime);
        IDictionary<Guid, CompanyToProjectSyncHeader> LoadAll(IList<Guid> idList);
    }
}
