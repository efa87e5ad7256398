/*
 * Declares loading all email accounts and looking up an account or its user id by address.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IEmailAccountService
    {
        IList<EmailAccount> LoadAllEmailAccount();

        EmailAccount FindByEmailAddress(string emailAddress);

        System.Guid GetUserIdFromEmailAddress(string emailAddress);
    }
}
