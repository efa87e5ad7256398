/*
 * Persists and queries accounts and validates each one before save or update. It keeps the token
 * rows of Google, QuickBooks Online and Microsoft 365 accounts in step with the account row. Save
 * and Update run in repeatable-read Spring transactions, so validation, the account write and the
 * token write commit or roll back together. The queries run in read-only transactions. Validators
 * come from the factory, one per concrete account type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class AccountService : ObjectService<AccountBase>, IAccountService
    {
        private IAccountDao m_accountDao;
        private IGoogleTokenDao m_googleTokenDao;
        private IQuickBooksOnlineTokenDao m_quickBooksOnlineTokenDao;
        private IAccountValidatorFactory m_accountValidatorFactory;
        private IMicrosoft365TokenDao m_microsoft365TokenDao;

        public AccountService(IAccountDao accountDao, IGoogleTokenDao googleTokenDao, IQuickBooksOnlineTokenDao quickBooksOnlineTokenDao,
            IAccountValidatorFactory accountValidatorFactory, IMicrosoft365TokenDao microsoft365TokenDao)
            : base(accountDao)
        {
            m_accountDao = accountDao;
            m_googleTokenDao = googleTokenDao;
            m_quickBooksOnlineTokenDao = quickBooksOnlineTokenDao;
            m_accountValidatorFactory = accountValidatorFactory;
            m_microsoft365TokenDao = microsoft365TokenDao;
        }

        /// <summary>
        /// Throws ArgumentNullException on a null account. Otherwise it picks the validator for the
        /// account's runtime type, so each concrete subclass is validated by its own validator.
        /// </summary>
        private void CheckValidation(Guid companyId, AccountBase account)
        {
            if (account == null)
                throw new ArgumentNullException("account");

            IAccountValidator validator = m_accountValidatorFactory.GetValidator(account.GetType(), m_accountDao);
            validator.Validate(companyId, account);
        }

        [TransactionAttribute(IsolationLevel.RepeatableRead)]
        public override AccountBase Save(AccountBase obj)
        {
            // A new account is validated with Guid.Empty in the id argument, while Update passes
            // the account's own id.
            CheckValidation(Guid.Empty, obj);
            AccountBase ret = base.Save(obj);

            // Save GoogleToken.
            if (ret as GoogleAccount != null)
            {
                GoogleAccount account = (GoogleAccount)ret;
                // The token row takes the id of the account returned by base.Save, so account and
                // token share one key.
                account.Token.Id = account.Id;
                m_googleTokenDao.Save(account.Token);
            }

            // Save QuickBooksOnlineToken.
            if (ret as QuickBooksOnlineAccount != null)
            {
                QuickBooksOnlineAccount account = (QuickBooksOnlineAccount)ret;
                account.Token.Id = account.Id;
                m_quickBooksOnlineTokenDao.Save(account.Token);
            }

            // Save Microsoft365Token.
            if (ret as Microsoft365Account != null)
            {
                Microsoft365Account account = (Microsoft365Account)ret;
                account.Token.Id = account.Id;
                m_microsoft365TokenDao.Save(account.Token);
            }

            return ret;
        }

        [TransactionAttribute(IsolationLevel.RepeatableRead)]
        public override AccountBase Update(AccountBase account)
        {
            // Tokens are updated by their existing ids, which Save set equal to the account id.
            CheckValidation(account.Id, account);
            AccountBase ret = base.Update(account);

            // Update GoogleToken.
            if (ret as GoogleAccount != null)
            {
                GoogleAccount googleAccount = (GoogleAccount)ret;
                m_googleTokenDao.Update(googleAccount.Token);
            }

            // Update QuickBooksOnlineToken.
            if (ret as QuickBooksOnlineAccount != null)
            {
                QuickBooksOnlineAccount quickBooksOnlineAccount = (QuickBooksOnlineAccount)ret;
                m_quickBooksOnlineTokenDao.Update(quickBooksOnlineAccount.Token);
            }

            // Update Microsoft365Token.
            if (ret as Microsoft365Account != null)
            {
                Microsoft365Account microsoft365Account = (Microsoft365Account)ret;
                m_microsoft365TokenDao.Update(microsoft365Account.Token);
            }

            return ret;
        }

        [TransactionAttribute(ReadOnly = true)]
        public IList<AccountBase> LoadAll(Guid userId, bool isIncludeDisabled)
        {
            // Returns the user's accounts, sorted by OrderIndex. With isIncludeDisabled false a
            // disabled account is left out; with true every owned account is returned.
            var query = m_accountDao.GetQuery().Where(a => a.OwnerId == userId);

            if (!isIncludeDisabled)
                query = query.Where(a => a.Enabled);

            return query.OrderBy(a => a.OrderIndex).ToList();
        }

        [TransactionAttribute(ReadOnly = true)]
        public IList<EmailAccount> LoadAllImapAndPopAccounts()
        {
            var query = m_accountDao.GetQuery<EmailAccount>();
            // Keeps enabled email accounts whose Type, compared as an int, is anything other than
            // Exchange. Every non-Exchange type value passes.
            return query.Where(a => ((int)a.Type) != ((int)AccountType.Exchange) && a.Enabled)
                        .ToList();
        }

        [TransactionAttribute(ReadOnly = true)]
        public IList<TAccount> LoadAll<TAccount>(bool isIncludeDisabled) where TAccount : AccountBase
        {
            // There is no owner filter here, so accounts of all users of this type are returned.
            var query = m_accountDao.GetQuery<TAccount>();
            if (!isIncludeDisabled)
                query = query.Where(a => a.Enabled);

            return query.ToList();
        }

        [TransactionAttribute(ReadOnly = true)]
        public bool HasAccount<TAccount>() where TAccount : AccountBase
        {
            // True if at least one account of this type exists, enabled or not, for any owner.
            var query = m_accountDao.GetQuery<TAccount>();
            return query.Any();
        }
    }
}
