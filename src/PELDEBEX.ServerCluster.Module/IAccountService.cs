/*
 * Extends the generic object service for AccountBase with loaders by user or by account subclass,
 * an IMAP and POP loader, and an existence check per subclass.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IAccountService : IObjectService<AccountBase>
    {
        IList<AccountBase> LoadAll(Guid userId, Boolean isIncludeDisabled = false);

        IList<TAccount> LoadAll<TAccount>(Boolean isIncludeDisabled = false) where TAccount : AccountBase;

        IList<EmailAccount> LoadAllImapAndPopAccounts();
        
        Boolean HasAccount<TAccount>() where TAccount : AccountBase;
    }
}
