using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    /// <summary>
    /// OutlookCategoryHeaderPair message service.
    /// </summary>
    public class OutlookCategoryHeaderPairMessageService : ObjectMessageService
    {
        /// <summary>
        /// OutlookCategoryHeaderPair message service construct method.
        /// </summary>
        /// <param name="permissionService">Permission message service component.</param>
        public OutlookCategoryHeaderPairMessageService(IPermissionService permissionService)
            : base(permissionService)
        {
        }

        /// <summary>
        /// OutlookCategoryHeaderPair message type.
        /// </summary>
        protected override MessageType MessageType
        {
            // The base class reads this value for every message it handles, so each service
            // subclass must return its own constant.
            get
            {
                // Ties this service to pair messages, so permission checks and message routing
                // from the base class use this type and not the exclusion or other types.
                return MessageType.OutlookCategoryHeaderPair;
            }
        }
    }
}
