/*
 * Serves stored Microsoft 365 contact sync states through the injected DAO. It hands the base
 * service a filter that keeps only the states whose UserName equals the account's email address.
 */
using System;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactSyncEntityStateService :
        DefaultSyncEntityStateService<
            Guid,
            JalneLixContactHeader,
            string,
            Microsoft365ContactHeader,
            Microsoft365ContactSyncEntityState>,
        IMicrosoft365ContactSyncEntityStateService
    {
        public Microsoft365ContactSyncEntityStateService(
            IMicrosoft365ContactSyncEntityStateDao microsoft365ContactSyncEntityStateDao) : base(microsoft365ContactSyncEntityStateDao)
        {
        }

        protected override Expression<Func<Microsoft365ContactSyncEntityState, bool>> GetCommonWhereClause(AccountBase account)
        {
            // The cast throws InvalidCastException for any other account type, so only a
            // Microsoft365Account may be passed here.
            var microsoft365Account = (Microsoft365Account)account;
            // The lambda captures the account, so EmailAddress is read when the expression is
            // evaluated. A null entity fails the filter.
            Expression<Func<Microsoft365ContactSyncEntityState, bool>> whereExpression = vwEntity =>
                vwEntity != null &&
                vwEntity.UserName == microsoft365Account.EmailAddress;
            return whereExpression;
        }
    }
}
