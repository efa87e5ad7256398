/*
 * Makes sure that at most one QuickBooks connection, Desktop or Online, exists when an account is
 * validated.
 */
using System;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class QuickBooksDesktopAccountValidator : IAccountValidator
    {
        private readonly IAccountDao _accountDao;

        public QuickBooksDesktopAccountValidator(IAccountDao accountDao)
        {
            _accountDao = accountDao;
        }

        [Transaction(ReadOnly = true)]
        public void Validate(Guid accountId, AccountBase account)
        {
            if (account == null)
            {
                throw new ArgumentException("acount is null");
            }

            // Any stored QuickBooks account whose Id differs from accountId fails validation. For
            // example, with one Online account stored, validating that same Id passes, but
            // validating any other Id throws.
            if (_accountDao.GetQuery<QuickBooksDesktopAccount>().Any(e => e.Id != accountId) ||
                _accountDao.GetQuery<QuickBooksOnlineAccount>().Any(e => e.Id != accountId))
            {
                throw new ArgumentException("Only one QuickBooks connection can exist");
            }
        }
    }
}
