/*
 * Throws unless the account is non-null and no WordPress account with a different id exists,
 * checking with one read-only query.
 */
using System;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Allows one WordPress site account, the one WordPressConfigService reads, as QuickBooksDesktopAccountValidator
    /// allows one QuickBooks connection.
    /// </summary>
    public class WordPressAccountValidator : IAccountValidator
    {
        private readonly IAccountDao _accountDao;

        public WordPressAccountValidator(IAccountDao accountDao)
        {
            _accountDao = accountDao;
        }

        [Transaction(ReadOnly = true)]
        public void Validate(Guid accountId, AccountBase account)
        {
            // A null account is rejected before the database is queried.
            if (account == null)
            {
                throw new ArgumentException("acount is null");
            }

            // Excluding accountId lets the one existing WordPress account be validated again; a
            // WordPress row with any other Id makes this throw.
            if (_accountDao.GetQuery().Any(e => e.Type == AccountType.WordPress && e.Id != accountId))
            {
                throw new ArgumentException("Only one WordPress connection can exist");
            }
        }
    }
}
