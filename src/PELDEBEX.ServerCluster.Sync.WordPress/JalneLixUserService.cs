namespace PELDEBEX.ServerCluster.Sync.WordPress {
    using System;
    using System.Collections.Generic;
    using Client;
    using ServerCluster.Permission;

    /// <summary>
    /// Represents the user service which provides the list of all <code>SystemUser</code> using caching
    /// </summary>
    public class JalneLixUserService : IJalneLixUserService {
        /// <summary>
        /// Service that provides user objects
        /// </summary>
        private readonly IUserService _userService;

        /// <summary>
        /// Represents the cache to get the user for further processing
        /// </summary>
        private IDictionary<Guid, SystemUser> _systemUsers;

        /// <summary>
        /// Initializes the instance of <code>JalneLixUserService</code>
        /// </summary>
        /// <param name="userService">Service that provides user objects</param>
        public JalneLixUserService(IUserService userService) {
            _userService = userService;
            // The cache starts empty; until CacheAll runs, LoadAllHeader returns an empty list and
            // Get throws for every id.
            _systemUsers = new Dictionary<Guid, SystemUser>();
        }

        /// <summary>
        /// Use to cache all the user
        /// </summary>
        public void CacheAll() {
            // LoadAll is called with true. The headers carry IsRemoved, so users marked removed
            // can end up in the cache too.
            var systemUsers = _userService.LoadAll(true);
            // The new dictionary is filled completely and then swapped in, so readers never see a
            // half-built cache. A duplicate id makes Add throw and leaves the old cache in place.
            IDictionary<Guid, SystemUser> systemUserCache = new Dictionary<Guid, SystemUser>();
            foreach (var systemUser in systemUsers) {
                systemUserCache.Add(systemUser.Id, systemUser);
            }

            _systemUsers = systemUserCache;
        }

        /// <summary>
        /// Load all headers in the cache
        /// </summary>
        /// <returns>List of headers for all the users</returns>
        public IList<JalneLixUserSyncHeader> LoadAllHeader() {
            IList<JalneLixUserSyncHeader> userHeaders = new List<JalneLixUserSyncHeader>();
            // Builds headers from the cache only, never from the user service, so the result is as
            // fresh as the last CacheAll.
            foreach (var user in _systemUsers) {
                JalneLixUserSyncHeader userHeader = new JalneLixUserSyncHeader();
                var systemUser = user.Value;
                userHeader.Id = systemUser.Id;
                userHeader.IsRemoved = systemUser.IsRemoved;
                userHeader.LastUpdate = systemUser.Timestamp;
                userHeader.Username = systemUser.Username;
                userHeaders.Add(userHeader);
            }
            return userHeaders;
        }

        /// <summary>
        /// Gets user system by Id
        /// </summary>
        /// <param name="id">ID of the system to get the user instance</param>
        /// <returns>SystemUser instance which is uniquely identified by the ID</returns>
        public SystemUser Get(Guid id) {
            // The indexer throws KeyNotFoundException for an id that is not cached; it does not
            // return null.
            return _systemUsers[id];
        }

        /// <summary>
        /// Save <code>SystemUser</code> instance.
        /// </summary>
        /// <param name="systemUser"><code>SystemUser</code> instance to perform save</param>
        /// <returns><code>SystemUser</code> instance which is saved.</returns>
        public SystemUser Save(SystemUser systemUser) {
            // Saving goes straight to the user service and does not refresh the cache; CacheAll
            // must run again for Get to see the change.
            return _userService.Save(systemUser);
        }

        /// <summary>
        /// Update <code>SystemUser</code> instance.
        /// </summary>
        /// <param name="systemUser"><code>SystemUser</code> instance to perform update</param>
        /// <returns><code>SystemUser</code> instance which is updated.</returns>
        public SystemUser Update(SystemUser systemUser) {
            // Like Save, an update is not reflected in the cache until the next CacheAll.
            return _userService.Update(systemUser);
        }
    }
}
