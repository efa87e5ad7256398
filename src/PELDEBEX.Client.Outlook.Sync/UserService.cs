using System.Collections.Generic;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Outlook.Sync
{
    /// <summary>
    ///     The user service.
    /// </summary>
    public class UserService : IUserService
    {
        /// <summary>
        /// Get current user address list
        /// </summary>
        /// <returns>Current user address list</returns>
        public IList<EmailAddressItem> GetCurrentUserAddressList()
        {
            // Delegates to the shared user cache for the current user's email addresses.
            return UserDB.CurrentUserAddressList();
        }
    }
}
