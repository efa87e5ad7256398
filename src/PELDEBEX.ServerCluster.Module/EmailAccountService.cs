/*
 * Looks up email accounts through the account DAO, each method inside a read-only Spring
 * transaction. LoadAllEmailAccount uses both DAOs to return accounts set to download mail whose
 * owner is an enabled user, while the other two methods match one account by exact address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class EmailAccountService : IEmailAccountService
    {
        private IAccountDao m_accountDao;
        private ISystemUserDao m_systemUserDao;

        public EmailAccountService(IAccountDao accountDao, ISystemUserDao systemUserDao)
        {
            m_accountDao = accountDao;
            m_systemUserDao = systemUserDao;
        }

        [Transaction(ReadOnly = true)]
        public IList<EmailAccount> LoadAllEmailAccount()
        {
            // Only a deferred query of enabled user ids is built here; it runs as part of the
            // account query below.
            var enableUserIdList = m_systemUserDao.GetQuery<SystemUser>()
                .Where(u => u.IsEnabled)
                .Select(u => u.Id);

            return m_accountDao.GetQuery<EmailAccount>()
                .Where(m => m.DownloadEmail == true && enableUserIdList.Contains(m.OwnerId))
                .ToList();
        }

        [Transaction(ReadOnly = true)]
        public EmailAccount FindByEmailAddress(string emailAddress)
        {
            if (!string.IsNullOrEmpty(emailAddress))
            {
                // SingleOrDefault gives null when nothing matches and throws if two accounts share
                // the address.
                return m_accountDao.GetQuery<EmailAccount>().SingleOrDefault(m => m.EmailAddress == emailAddress);
            }
            return null;
        }

        [Transaction(ReadOnly = true)]
        public Guid GetUserIdFromEmailAddress(string emailAddress)
        {
            // There is no empty-address check here; with no match the result is Guid.Empty, and
            // duplicate addresses make SingleOrDefault throw.
            return m_accountDao.GetQuery<EmailAccount>()
                .Where(m => m.EmailAddress == emailAddress)
                .Select(m => m.OwnerId).SingleOrDefault();
        }
    }
}
