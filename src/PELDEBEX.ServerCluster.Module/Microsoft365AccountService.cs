/*
 * Looks up a Microsoft 365 account by e-mail address through the account DAO, inside a read-only
 * transaction.
 */
using Spring.Transaction.Interceptor;
using System.Linq;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class Microsoft365AccountService : IMicrosoft365AccountService
    {
        private IAccountDao _accountDao;

        public Microsoft365AccountService(IAccountDao accountDao)
        {
            _accountDao = accountDao;
        }

        [Transaction(ReadOnly = true)]
        public Microsoft365Account FindByEmailAddress(string emailAddress)
        {
            // A null or empty address returns null without querying; SingleOrDefault throws if two
            // accounts share the address.
            if (!string.IsNullOrEmpty(emailAddress))
            {
                return _accountDao.GetQuery<Microsoft365Account>().SingleOrDefault(e => e.EmailAddress == emailAddress);
            }
            else
            {
                return null;
            }
        }
    }
}
