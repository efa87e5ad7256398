/*
 * Declares loading a user's accounts, disabled ones only on request, and applying account changes
 * passed in an UpdateBag.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IAccountAggregateService
    {
        IList<AccountBase> LoadAll(Guid userId, Boolean isIncludeDisabled = false);

        UpdateBag<AccountBase> Update(UpdateBag<AccountBase> objects);
    }
}
