/*
 * Applies a batch of account changes and returns the user's full account list afterwards. Update
 * works through the bag in a fixed order: deletes first, then adds, then updates, each through the
 * account service. It then reloads every account of the user named in the call context into a new
 * UpdateBag. LoadAll passes straight through to the account service.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class AccountAggregateService : IAccountAggregateService
    {
        private IAccountService m_accountService;

        public AccountAggregateService(IAccountService accountService)
        {
            m_accountService = accountService;
        }

        #region IAccountAggregateService Members
        public IList<AccountBase> LoadAll(Guid userId, bool isIncludeDisabled = false)
        {
            return m_accountService.LoadAll(userId, isIncludeDisabled);
        }

        public UpdateBag<AccountBase> Update(UpdateBag<AccountBase> objects)
        {
            // Delete.
            foreach (AccountBase delAccount in objects.DeleteList)
            {
                m_accountService.Delete(delAccount);
            }

            // Add.
            foreach (AccountBase addAccount in objects.AddList)
            {
                m_accountService.Save(addAccount);
            }

            // Update.
            foreach (AccountBase updateAccount in objects.UpdateList)
            {
                m_accountService.Update(updateAccount);
            }

            // The user id comes from the call context header, not from the bag. Disabled accounts
            // are included, so the returned bag holds every account that user owns, not only the
            // ones sent in.
            Guid userId = ContextHeader.GetHeader<Guid>(ContextHeader.UserIdHeaderName);
            return new UpdateBag<AccountBase>(m_accountService.LoadAll(userId, true));
        }

        #endregion
    }
}
