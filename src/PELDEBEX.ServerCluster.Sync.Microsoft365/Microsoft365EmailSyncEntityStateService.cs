/*
 * Records and looks up the links between application e-mails and Microsoft 365 messages for one
 * mailbox, using the e-mail state DAO handed to the base class. Rows are scoped by UserName, which
 * holds the account's e-mail address both in the query filter and in the rows that
 * LinkedToMicrosoft365Email saves.
 */
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    /// <summary>
    /// Stores which application e-mail is linked to which Microsoft 365 message for each mailbox
    /// (as the contact and calendar state services do for theirs).
    /// </summary>
    public class Microsoft365EmailSyncEntityStateService :
        DefaultSyncEntityStateService<Guid, JalneLixEmailHeader, string, Microsoft365EmailHeader, Microsoft365EmailSyncEntityState>,
        IMicrosoft365EmailSyncEntityStateService
    {
        public Microsoft365EmailSyncEntityStateService(IMicrosoft365EmailSyncEntityStateDao microsoft365EmailSyncEntityStateDao) : base(microsoft365EmailSyncEntityStateDao)
        {
        }

        protected override Expression<Func<Microsoft365EmailSyncEntityState, bool>> GetCommonWhereClause(AccountBase account)
        {
            // The cast throws InvalidCastException when the account is not a Microsoft365Account,
            // so only Microsoft 365 accounts may be passed.
            var microsoft365Account = (Microsoft365Account)account;
            return vwEntity => vwEntity != null && vwEntity.UserName == microsoft365Account.EmailAddress;
        }

        public void LinkedToMicrosoft365Email(string accountEmailAddress, string microsoft365Id, Guid jalneLixEmailId, DateTime emailTimestamp)
        {
            // The new row is marked paired, synced and stable, and both last-sync timestamps equal
            // the e-mail's timestamp, so the pair starts out as already in step.
            m_syncEntityStateDao.Save(new Microsoft365EmailSyncEntityState
            {
                UserName = accountEmailAddress,
                RealId = jalneLixEmailId,
                IsPaired = true,
                IsSynced = true,
                IsStable = true,
                LastSyncJalneLixTimestamp = emailTimestamp,
                LastSyncExternalTimestamp = emailTimestamp
            });
        }
    }
}
