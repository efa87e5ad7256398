/*
 * Header service for CompanySyncHeader entities, also yielding system company ids as a
 * duplicate-free set.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ICompanySyncHeaderService : IEntityHeaderService<CompanySyncHeader>
    {
        ISet<Guid> LoadAllSystemCompanyIds();
    }
}
