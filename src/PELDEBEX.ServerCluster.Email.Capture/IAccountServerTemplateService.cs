/*
 * Contract for persisting AccountServerTemplate records by Guid, plus IsServerIdInUse, which
 * reports as a bool whether a given server id is in use by a template.
 */
using System.Collections.Generic;
using System;
using AssemblyInitialization;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    public interface IAccountServerTemplateService
    {
        bool IsServerIdInUse(Guid emailServerId);
        AccountServerTemplate Get(Guid emailServerId);
        AccountServerTemplate Save(AccountServerTemplate accountServerTemplate);
        AccountServerTemplate Update(AccountServerTemplate accountServerTemplate);
        IList<AccountServerTemplate> LoadAll();
        void Delete(Guid id);
    }
}
