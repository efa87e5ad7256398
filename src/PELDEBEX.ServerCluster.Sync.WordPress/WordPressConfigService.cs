/*
 * Provides the single WordPress account used for syncing, persists it and tests its connection.
 * Get returns the first stored account or, if none is stored, builds a disabled account in memory
 * owned by the first admin user, with preset keys, base URL and form ids. SaveOrUpdate inserts or
 * updates an account according to its Id. Verify fetches the configured user form through a newly
 * made API client and checks the parsed form properties for one expected key.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Utils;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressConfigService : IWordPressConfigService
    {
        private static readonly ILogger m_logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IAccountService m_accountService;
        private readonly IUserService _userService;
        private readonly IWordPressApiAnalyzerService m_wordPressApiAnalyzerService;

        public WordPressConfigService(IAccountService accountService, IUserService userService, IWordPressApiAnalyzerService wordPressApiAnalyzerService)
        {
            m_accountService = accountService;
            _userService = userService;
            m_wordPressApiAnalyzerService = wordPressApiAnalyzerService;
        }

        public WordPressAccount Get()
        {
            return GetOrCreateWordPressAccount();
        }

        /// <summary>
        /// Only the first account returned by the account service is used; any others are ignored.
        /// This method never stores the default it builds, so each call keeps producing a new
        /// object until SaveOrUpdate stores one.
        /// </summary>
        private WordPressAccount GetOrCreateWordPressAccount()
        {
            WordPressAccount wordPressAccount = m_accountService.LoadAll<WordPressAccount>(true).FirstOrDefault();

            if (wordPressAccount == null)
            {
                SystemUser adminUser = _userService.GetFirstAdminUser();

                // A default account needs an owner, so with no admin user there is nothing to fall
                // back on and the call throws an ApplicationException.
                if (adminUser == null)
                {
                    throw new ApplicationException(MakeUsAGlobalizationCandidate.DescribeMe(20196));
                }

                wordPressAccount = new WordPressAccount()
                {
                    OwnerId = adminUser.Id,
                    Enabled = false,
                    Type = Module.AccountType.WordPress
                };

                // Both category and contact form ids start at 0 while UserFormId starts at 47, and
                // Verify reads the user form, so a default account is checked against form 47.
                var wordPressConfig = new WordPressConfig()
                {
                    PublicKey = MakeUsAGlobalizationCandidate.DescribeMe(20257),
                    PrivateKey = MakeUsAGlobalizationCandidate.DescribeMe(20262),
                    BaseUrl = MakeUsAGlobalizationCandidate.DescribeMe(20264),
                    CategoryFormId = 0,
                    ContactToCompanyFormId = 0,
                    UserFormId = 47
                };

                wordPressAccount.Type = Module.AccountType.WordPress;
                wordPressAccount.Config = wordPressConfig;
            }

            return wordPressAccount;
        }

        public void SaveOrUpdate(WordPressAccount account)
        {
            // An Id of Guid.Empty marks an account that has not been stored yet and sends it to
            // Save; any other Id is treated as an existing record and updated.
            if (account.Id == Guid.Empty)
            {
                m_accountService.Save(account);
            }
            else
            {
                m_accountService.Update(account);
            }
        }

        public VerifyResult Verify(WordPressAccount account)
        {
            WordPressConfig wordPressConfig = account.Config;
            VerifyResult result = new VerifyResult();


            // The API client is built here with its own RestApiService rather than coming in
            // through the constructor.
            WordPressApiService wordPressApiService = new WordPressApiService(new RestApiService());
            try
            {
                string formContent = wordPressApiService.GetForm(account.Config, wordPressConfig.UserFormId);
                var wordPressPropertyValues = m_wordPressApiAnalyzerService.GetWordPressPropertyDictionary(formContent);
                // Success needs the form to be fetched, parsed and to contain the expected key; if
                // the key is missing, nothing throws and the result is returned without Successful
                // or Message being set here.
                if (wordPressPropertyValues.ContainsKey(MakeUsAGlobalizationCandidate.DescribeMe(20286)))
                {
                    result.Successful = true;
                    result.Message = MakeUsAGlobalizationCandidate.DescribeMe(20324);
                }
            }
            catch (Exception e)
            {
                m_logger.LogError(e, MakeUsAGlobalizationCandidate.DescribeMe(20368));
                result.Successful = false;
                result.Message = MakeUsAGlobalizationCandidate.DescribeMe(20436);
            }

            return result;
        }
    }
}
