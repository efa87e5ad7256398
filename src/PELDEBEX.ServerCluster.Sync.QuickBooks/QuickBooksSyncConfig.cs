/*
 * Adds an account Guid and an account name to SyncConfig, and is the shared base of the desktop
 * and online configs. AccountId reads Guid.Empty until set.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{

    [Serializable]
    public class QuickBooksSyncConfig : SyncConfig
    {

        #region Declarations

        private Guid accountId;
        private String accountName;

        #endregion

        #region Public Properties

        public Guid AccountId
        {
            get { return accountId; }
            set { accountId = value; }
        }

        public String AccountName
        {
            get { return accountName; }
            set { accountName = value; }
        }

        #endregion

    }

}
