/*
 * Contract over SystemUser records: a Guid lookup, Save and Update that each return a SystemUser,
 * a LoadAllHeader that returns sync headers, and a CacheAll with no arguments.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Permission;

    public interface IJalneLixUserService
    {
        void CacheAll();

        IList<JalneLixUserSyncHeader> LoadAllHeader();

        SystemUser Get(Guid id);

        SystemUser Save(SystemUser systemUser);

        SystemUser Update(SystemUser systemUser);
    }
}
