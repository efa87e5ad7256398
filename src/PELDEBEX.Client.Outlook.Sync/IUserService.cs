/*
 * Declares a lookup of the current user's email addresses as a list.
 */
using System.Collections.Generic;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IUserService
    {
        IList<EmailAddressItem> GetCurrentUserAddressList();
    }
}
