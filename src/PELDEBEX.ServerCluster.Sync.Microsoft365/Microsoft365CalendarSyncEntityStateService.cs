/*
 * State service for Microsoft 365 calendar sync records. It receives its DAO through the
 * constructor and hands it to the generic base service. Its one override limits queries to the
 * records of a single account.
 */
using System;

using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365CalendarSyncEntityStateService : DefaultSyncEntityStateService<Guid, JalneLixCalendarHeader, String, Microsoft365EventHeader, Microsoft365CalendarSyncEntityState>, IMicrosoft365CalendarSyncEntityStateService
    {
        #region Constructors...

        public Microsoft365CalendarSyncEntityStateService(IMicrosoft365CalendarSyncEntityStateDao microsoft365CalendarSyncEntityStateDao)
            : base(microsoft365CalendarSyncEntityStateDao)
        {
        }
        
        #endregion

        #region Abstract implementations...

        protected override System.Linq.Expressions.Expression<Func<Microsoft365CalendarSyncEntityState, bool>> GetCommonWhereClause(AccountBase account)
        {
            // The cast throws InvalidCastException for any other AccountBase subtype, so this
            // service works only with Microsoft365Account.
            Microsoft365Account microsoft365Account = (Microsoft365Account)account;
            // Records match when UserName equals the account's EmailAddress, so stored states need
            // UserName set to that address.
            return (f => f.UserName == microsoft365Account.EmailAddress);
        }

        #endregion
    }
}
