/*
 * Contract for storing AccountServer records by Guid; Save and Update hand back an AccountServer,
 * Delete takes only the id, and LoadAll returns a list.
 */
using System;
using System.Collections.Generic;
using AssemblyInitialization;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    public interface IAccountServerService
    {
        AccountServer Get(Guid emailServerId);
        AccountServer Save(AccountServer emailServer);
        AccountServer Update(AccountServer emailServer);
        void Delete(Guid emailServerId);
        IList<AccountServer> LoadAll();
    }
}
