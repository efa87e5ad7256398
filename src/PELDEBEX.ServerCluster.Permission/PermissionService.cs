/*
 * Keeps an in-memory cache of system users, split into active and disabled ones, and uses it to
 * log users in and to answer role and access-level queries. InitCache, reached through Run or
 * through LoadAccessLevel on a cache miss, reads users and roles that are not removed. It decrypts
 * and hashes each password, attaches the role name, and hands both lists to SetUsers. Login
 * matches a username and a hashed password against the active users and returns a token and
 * signature in context headers, which LoginCheck verifies on later calls. Every cache read and the
 * swap go through mSystemUserLock, and the cache must be loaded before any lookup, since both
 * dictionaries start null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using System.Reflection;
using System.ServiceModel;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    /// One instance serves many concurrent calls, which is why the cached dictionaries are read and
    /// replaced only under mSystemUserLock.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class PermissionService : BaseService, IPermissionService
    {
        private static readonly ILogger sLogger;
        private readonly ISecretService mSecretService;
        private readonly ISystemUserDao mSystemUserDao;
        private readonly IRoleDao mRoleDao;
        private readonly IPrivilegeDao mPrivilegeDao;
        private readonly IDateTime mDateTime;
        /// <summary>
        /// Guards both dictionaries, which SetUsers replaces together.
        /// </summary>
        private readonly object mSystemUserLock;
        /// <summary>
        /// Active users keyed by Id; users marked IsRemoved are in neither dictionary.
        /// </summary>
        private IDictionary<Guid, SystemUser> mSystemUsers;
        private IDictionary<Guid, SystemUser> mDisabledSystemUsers;

        public PermissionService(ISecretService secretService, ISystemUserDao systemUserDao, IRoleDao roleDao,
            IPrivilegeDao privilegeDao, IDateTime dateTime)
        {
            mPrivilegeDao = privilegeDao;
            mSystemUserLock = new object();
            mSecretService = secretService;
            mSystemUserDao = systemUserDao;
            mRoleDao = roleDao;
            mDateTime = dateTime;
        }

        /// <summary>
        /// Reads userId and tokenSignature from the context headers. Each failure is logged and
        /// then either throws InvalidCredentialException or returns false, depending on
        /// throwException.
        /// </summary>
        public bool LoginCheck(bool throwException = true)
        {
            var userId = ContextHeader.GetHeader<string>("userId");
            var tokenSignature = ContextHeader.GetHeader<string>("tokenSignature");

            if (string.IsNullOrWhiteSpace(userId) || string.IsNullOrWhiteSpace(tokenSignature))
            {
                sLogger.LogError("用户名或密码为空");

                if (throwException)
                {
                    throw new InvalidCredentialException("用户名或密码为空");
                }
                else
                {
                    return false;
                }
            }

            try
            {
                // Only the format is checked and the parsed value is dropped; for example, "abc"
                // fails here.
                Guid.Parse(userId);
            }
            catch (Exception e)
            {
                sLogger.LogError(e, "无效的userId。userId:[{0}]", userId);

                if (throwException)
                {
                    throw new InvalidCredentialException("无效的userId");
                }
                else
                {
                    return false;
                }
            }

            try
            {
                var signature = mSecretService.GetSignature(userId);
                if (signature != tokenSignature)
                {
                    // A signature that matches the previous one is still accepted, and the current
                    // signature is then put into the headers in its place.
                    if (mSecretService.GetSignaturePrev(userId) != tokenSignature)
                    {
                        sLogger.LogError("签名验证失败。userId:[{0}]", userId);

                        if (throwException)
                        {
                            throw new InvalidCredentialException("签名验证失败");
                        }
                        else
                        {
                            return false;
                        }
                    }

                    ContextHeader.AddHeader("userId", userId);
                    ContextHeader.AddHeader("tokenSignature", signature);
                }

                return true;
            }
            catch (Exception e)
            {
                // This also catches the InvalidCredentialException thrown above, which is logged
                // again and rethrown wrapped in a new one.
                sLogger.LogError(e, "签名验证失败。userId:[{0}]", userId);

                if (throwException)
                {
                    throw new InvalidCredentialException("签名验证失败", e);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown or disabled id, since only active users are
        /// kept here.
        /// </summary>
        public SystemUser GetUserFromCache(Guid systemUserId)
        {
            using (var l = TimedLock.Lock(mSystemUserLock))
            {
                return mSystemUsers[systemUserId];
            }
        }

        public IList<string> GetRolesFromSystemUserId(Guid userId)
        {
            using (var l = TimedLock.Lock(mSystemUserLock))
            {
                // Roles holds at most the one entry added by InitCache, so this yields zero or one
                // name.
                return mSystemUsers[userId].Roles.Select(e => e.Role.Name).ToList();
            }
        }

        public IEnumerable<Guid> LoadAllAdminUserIds()
        {
            using (var l = TimedLock.Lock(mSystemUserLock))
            {
                return mSystemUsers.Values.Where(e => e.RoleId == Constants.AdminRolerId).Select(e => e.Id);
            }
        }

        public IList<Guid> LoadAllUserIds()
        {
            using (var l = TimedLock.Lock(mSystemUserLock))
            {
                // The keys are copied inside the lock, so a later SetUsers does not change the
                // returned list.
                return mSystemUsers.Keys.ToList();
            }
        }

        public IEnumerable<Guid> LoadAllDisabledUserIds()
        {
            using (var l = TimedLock.Lock(mSystemUserLock))
            {
                return mDisabledSystemUsers.Keys;
            }
        }

        private void SetUsers(IList<SystemUser> systemUsers, IList<SystemUser> disabledSystemUsers)
        {
            using (var l = TimedLock.Lock(mSystemUserLock))
            {
                // New dictionaries are built and assigned, never edited in place; a duplicate Id
                // makes ToDictionary throw ArgumentException.
                mSystemUsers = systemUsers.ToDictionary(e => e.Id);
                mDisabledSystemUsers = disabledSystemUsers.ToDictionary(e => e.Id);
            }
        }

        [Transaction(ReadOnly = true)]
        public void InitCache()
        {
            var systemUsers = mSystemUserDao.GetQuery().Where(e => !e.IsRemoved).ToList();
            var roles = mRoleDao.GetQuery().Where(e => !e.IsRemoved).ToDictionary(e => e.Id, e => e.Name);

            var activeSystemUsers = new List<SystemUser>();
            var disabledSystemUsers = new List<SystemUser>();

            foreach (var systemUser in systemUsers)
            {
                // Decrypting first means HashPassword works from the plain password, the same form
                // Login hashes from the entered credential.
                systemUser.Password = Encryption.DecryptRegistry(systemUser.Password);
                // The role comes only from RoleId; a user whose role is removed or missing gets no
                // role entry.
                if (roles.TryGetValue(systemUser.RoleId, out var roleName))
                {
                    systemUser.Roles.Add(new SystemUserRole {Role = new Role {Id = systemUser.RoleId, Name = roleName}});
                }
                systemUser.HashPassword();
                
                // Disabled users go to a separate dictionary, so Login and the lookup methods
                // never see them.
                if (systemUser.IsEnabled)
                {
                    activeSystemUsers.Add(systemUser);
                }
                else
                {
                    disabledSystemUsers.Add(systemUser);
                }
            }

            SetUsers(activeSystemUsers, disabledSystemUsers);

            sLogger.LogInformation("加载系统成员和角色缓存完成");
        }

        [Transaction(ReadOnly = true)]
        public Guid LoadPrivilegeId(string entityType, AccessRight accessRight)
        {
            // Returns the Id of the first non-removed privilege whose Name equals entityType, or
            // Guid.Empty when there is none.
            return mPrivilegeDao.GetQuery().Where(e => e.Name == entityType && !e.IsRemoved).Select(e => e.Id).FirstOrDefault();
        }

        [Transaction(ReadOnly = true)]
        public AccessLevel LoadAccessLevel(Guid systemUserId, Guid privilegeId)
        {
            using (var l = TimedLock.Lock(mSystemUserLock))
            {
                // On a miss, the whole cache is reloaded once before the second lookup.
                if (!mSystemUsers.TryGetValue(systemUserId, out var systemUser))
                {
                    InitCache();
                }
                
                if (mSystemUsers.TryGetValue(systemUserId, out systemUser))
                {
                    // Admin users get AllEnableVisibleGranted; every other user, including one
                    // still not found after the reload, gets CanEdit.
                    if (systemUser.RoleId == Constants.AdminRolerId)
                    {
                        return AccessLevel.AllEnableVisibleGranted;
                    }
                    else
                    {
                        return AccessLevel.CanEdit;
                    }
                }

                return AccessLevel.CanEdit;
            }
        }

        /// <summary>
        /// Scans the active users for a matching username and compares hashed passwords. It throws
        /// InvalidCredentialException when none match, and on success it writes identity and token
        /// headers.
        /// </summary>
        public SystemUser Login(LoginCredential credential)
        {
            if (credential == null)
            {
                throw new ArgumentNullException("credential");
            }

            if (string.IsNullOrWhiteSpace(credential.Username))
            {
                throw new ArgumentOutOfRangeException("credential", "credential.Username is invalid.");
            }

            if (string.IsNullOrWhiteSpace(credential.Password))
            {
                throw new ArgumentOutOfRangeException("credential", "credential.Password is invalid.");
            }

            SystemUser systemUser = null;
            using (var l = TimedLock.Lock(mSystemUserLock))
            {
                foreach (var systemUser1 in mSystemUsers.Values)
                {
                    // A matching username with a wrong password does not stop the scan, so later
                    // users with the same username are still tried.
                    if (systemUser1.IsEnabled && systemUser1.Username.EqualsInvariant(credential.Username))
                    {
                        var credentialSystemUser = new SystemUser
                        {
                            Username = credential.Username,
                            Password = credential.Password
                        };
                        // Both sides are hashed so the comparison is made on hashed forms, not on
                        // the plain passwords.
                        credentialSystemUser.HashPassword();
                        systemUser1.HashPassword();
                        if (systemUser1.HashedPassword == credentialSystemUser.HashedPassword)
                        {
                            systemUser = systemUser1;
                            break;
                        }
                    }
                }

                if (systemUser == null)
                {
                    throw new InvalidCredentialException("The username and password do not match system users.");
                }
            }

            var token = mSecretService.GetToken();
            // The signature is derived from the user Id string, which is what LoginCheck later
            // recomputes and compares.
            var tokenSignature = mSecretService.GetSignature(systemUser.Id.ToString());
            // The Id is sent under both userId and systemUserId.
            ContextHeader.AddHeader("userId", systemUser.Id);
            ContextHeader.AddHeader(HttpHeaderKeys.Token, token);
            ContextHeader.AddHeader("tokenSignature", tokenSignature);
            ContextHeader.AddHeader("systemUserId", systemUser.Id);
            return systemUser;
        }

        public void Logout()
        {
        }

        public DateTime KeepAlive()
        {
            // Uses the injected clock, so the result follows whatever time source IDateTime
            // provides.
            return mDateTime.UtcNow;
        }

        [Transaction(ReadOnly = true)]
        public void Run()
        {
            InitCache();
        }

        static PermissionService()
        {
            // The logger is created once for the declaring type and shared by all instances.
            sLogger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        }
    }
}
