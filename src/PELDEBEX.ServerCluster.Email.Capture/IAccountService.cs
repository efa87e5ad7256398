/*
 * Contract for account storage and lookup: create, read, update and delete by Guid, per-user
 * listing and deletion, lookup by email address, and filtered lists for IMAP/POP and Google sync
 * accounts.
 */
using System;
using System.Collections.Generic;
using AssemblyInitialization;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    public interface IAccountService
    {
        Account Get(Guid id);
        Account Save(Account account);
        Account Update(Account account);
        /// <summary>
        /// Update is overloaded; passing a UserAccount selects this one, which returns a
        /// UserAccount.
        /// </summary>
        UserAccount Update(UserAccount userAccount);
        void Delete(Guid id);
        void DeleteByUserId(Guid userId);
        Account FindByEmailAddress(string emailAddress);
        /// <summary>
        /// Same address lookup, narrowed to one AccountType.
        /// </summary>
        Account FindByEmailAddress(string emailAddress, AccountType accountType);
        IList<Account> LoadAll(Guid userId);
        Account Load(Guid id);

        IList<Account> LoadAll();
        IList<Account> LoadAllImapAndPopAccount();
        IList<Account> LoadAllGoogleSyncAccount();

        bool IsServerIdInUse(Guid emailServerId);

        Account GetWordPressAccount();
    }
}
