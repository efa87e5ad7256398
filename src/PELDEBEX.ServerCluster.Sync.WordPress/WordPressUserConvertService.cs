/*
 * Converts users in both directions between the JalneLix SystemUser model and WordPressUser for
 * the generic sync. Each direction copies the names, the login e-mail and the enabled flag. It
 * moves the password from one encryption scheme to the other and maps the role through
 * IUserRoleConverter, throwing ApplicationException when the role has no counterpart. JalneLix
 * roles are loaded lazily from IRoleService and cached until Initialize clears the cache at the
 * start of a run.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressUserConvertService :
        SyncEntityConvertService<long, SystemUser, WordPressUser>,
        IWordPressSyncUserConvertService
    {
        #region Constructor

        private static readonly ILogger s_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IUserRoleConverter m_userRoleConverter;

        /// <summary>
        /// Created here rather than injected; both directions use it for the WordPress-side
        /// password form.
        /// </summary>
        private readonly IEncryptService m_encryptService = new WordPressEncryptService();

        private readonly IRoleService m_roleService;

        private IList<Role> _roles;
        /// <summary>
        /// The first access loads all roles, and the list is reused until Initialize sets _roles
        /// back to null.
        /// </summary>
        private IList<Role> m_roles => _roles ?? (_roles = m_roleService.LoadAll());

        private readonly IDateTime m_dateTime;

        public WordPressUserConvertService(IUserRoleConverter userRoleConverter, IRoleService roleService)
        {
            m_userRoleConverter = userRoleConverter;
            m_roleService = roleService;
            m_dateTime = new DateTimeSystem();
        }

        #endregion Constructor

        /// <summary>
        /// Fills the WordPressUser that is passed in, or a new one if none is given; fields not set
        /// below keep their previous values.
        /// </summary>
        internal WordPressUser ConvertJalneLixToWordPress(SystemUser jalneLixUser, WordPressUser wordPressUser = null)
        {
            if (jalneLixUser is null)
            {
                var message = Messages.GetMessage(42000);

                s_logger.LogError($"{GetType().Name}: {message}");

                throw new ApplicationException(message);
            }

            if (wordPressUser is null)
            {
                wordPressUser = new WordPressUser();
                // A new WordPress user gets Constants.UserNamePrefix followed by 50 random
                // characters. The JalneLix username goes into Email below, not into this field.
                wordPressUser.WordPressUserName = Constants.UserNamePrefix + RandomUtils.NextString(50);
                if (string.IsNullOrWhiteSpace(wordPressUser.WordPressUserName))
                {
                    var message = jalneLixUser.Username + " temporary username.";

                    s_logger.LogError($"{GetType().Name}: {message}");

                    throw new ApplicationException(message);
                }
            }
            wordPressUser.Email = jalneLixUser.Username;
            // The stored JalneLix password is first decrypted from its registry form and then
            // encrypted for WordPress; ConfirmPassword receives the same encrypted value.
            string password = Encryption.DecryptRegistry(jalneLixUser.Password);
            wordPressUser.Password = m_encryptService.Encrypt(password);
            wordPressUser.ConfirmPassword = wordPressUser.Password;
            // A removed JalneLix user is sent with Trash status rather than deleted.
            wordPressUser.Status = !jalneLixUser.IsRemoved ? WordPressStatus.Active : WordPressStatus.Trash;
            wordPressUser.FirstName = jalneLixUser.FirstName;
            wordPressUser.LastName = jalneLixUser.LastName;
            wordPressUser.Enabled = jalneLixUser.IsEnabled;
            // A RoleId with no loaded role gives null here. The converter turns null into "", and
            // the check below rejects it. For example, a role named "Standard" maps to
            // "subscriber" under the default mapping.
            var jalneLixRole = m_roles.FirstOrDefault(m => m.Id == jalneLixUser.RoleId);
            var wordPressRole = m_userRoleConverter.ConvertFromJalneLixToWordPress(jalneLixRole?.Name);

            if (string.IsNullOrWhiteSpace(wordPressRole))
            {
                var message = Util.GetMessage(22000, jalneLixRole?.Name, " WordPress mapping");

                s_logger.LogError($"{GetType().Name}: {message}");

                throw new ApplicationException(message);
            }
            wordPressUser.UserRole = wordPressRole;

            // The timestamp is set on every conversion, including updates of an existing WordPress
            // user.
            wordPressUser.Timestamp = m_dateTime.UtcNow;

            return wordPressUser;
        }

        /// <summary>
        /// Status is not read in this direction, so IsRemoved on an existing SystemUser keeps its
        /// value.
        /// </summary>
        public SystemUser ConvertWordPressToJalneLix(WordPressUser wordPressUser, SystemUser jalneLixUser = null)
        {
            if (wordPressUser is null)
            {
                var message = Messages.GetMessage(42000);

                s_logger.LogError($"{GetType().Name}: {message}");

                throw new ApplicationException(message);
            }

            if (jalneLixUser is null)
            {
                jalneLixUser = new SystemUser();
            }

            jalneLixUser.Username = wordPressUser.Email;
            jalneLixUser.FirstName = wordPressUser.FirstName;
            jalneLixUser.LastName = wordPressUser.LastName;
            var encrypedPassword = wordPressUser.Password;
            // The WordPress password is decrypted with WordPressEncryptService and then
            // re-encrypted in the registry form that JalneLix stores.
            var password = m_encryptService.Decrypt(encrypedPassword);
            jalneLixUser.Password = Encryption.EncryptRegistry(password);
            jalneLixUser.IsEnabled = wordPressUser.Enabled;

            var jalneLixRoleName = m_userRoleConverter.ConvertFromWordPressToJalneLix(wordPressUser.UserRole);

            if (string.IsNullOrWhiteSpace(jalneLixRoleName))
            {
                var message = Util.GetMessage(22000, wordPressUser.UserRole, " JalneLix mapping");

                s_logger.LogError($"{GetType().Name}: {message}");

                throw new ApplicationException(message);
            }
            // The mapped name must match a role that is not removed. A name held only by removed
            // roles ends in the exception below.
            var jalneLixRole = m_roles.FirstOrDefault(m => !m.IsRemoved && StringUtils.EqualsInvariant(m.Name, jalneLixRoleName));
            
            if (jalneLixRole is null)
            {
                var message = Messages.GetMessage(23470, jalneLixRoleName);

                s_logger.LogError($"{GetType().Name}: {message}");

                throw new ApplicationException(message);
            }

            jalneLixUser.RoleId = jalneLixRole.Id;

            return jalneLixUser;
        }

        /// <summary>
        /// Clearing the role cache lets each run see roles that were added or renamed since the
        /// previous run.
        /// </summary>
        public override void Initialize(SyncConfig syncConfig)
        {
            base.Initialize(syncConfig);

            _roles = null;
        }

        #region SyncConvert

        /// <summary>
        /// Neither conversion override reads syncConfig.
        /// </summary>
        public override SystemUser ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressUser externalEntity, SystemUser jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressUser ConvertJalneLixToExternal(SyncConfig syncConfig, SystemUser jalneLixEntity, WordPressUser externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }

        #endregion SyncConvert
    }
}
