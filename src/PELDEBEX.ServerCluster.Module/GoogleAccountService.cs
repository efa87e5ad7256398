/*
 * Finds a Google account by exact email address through the account DAO, inside a read-only Spring
 * transaction.
 */
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;
using System.Linq;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class GoogleAccountService : IGoogleAccountService
    {
        private readonly IAccountDao m_accountDao;

        public GoogleAccountService(IAccountDao accountDao)
        {
            m_accountDao = accountDao;
        }

        [Transaction(ReadOnly = true)]
        public GoogleAccount FindByEmailAddress(string emailAddress)
        {
            // A null or empty address returns null without a query, and several matching accounts
            // make SingleOrDefault throw.
            if (!string.IsNullOrEmpty(emailAddress))
            {
                return m_accountDao.GetQuery<GoogleAccount>().SingleOrDefault(m => m.EmailAddress == emailAddress);
            }
            return null;
        }
    }
}
