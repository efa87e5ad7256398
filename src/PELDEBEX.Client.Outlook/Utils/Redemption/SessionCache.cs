/*
 * Keeps per-profile passwords and the bookkeeping for Redemption sessions opened for those
 * profiles. GetRDOSession logs in a new session on each call using the stored password,
 * ReturnRDOSession logs that session out and lowers the profile's use counter, and ClearSession
 * closes cached sessions whose counter is zero. The session and counter dictionaries are plain
 * Dictionary instances changed only under a lock on _sessionCache, while the password dictionary
 * is concurrent and read without it. Without a prior Init for a profile, login is given a null
 * password.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using Redemption;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Redemption
{
    public class SessionCache : ISessionCache
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Kept in step with _sessionCounterCache: entries are removed from both together, and a
        /// counter is only decremented while its session entry exists.
        /// </summary>
        private readonly IDictionary<string, RDOSession> _sessionCache;
        private readonly IDictionary<string, int> _sessionCounterCache;
        private readonly IDictionary<string, string> _passwordCache;


        public RDOSession GetRDOSession(string profile)
        {
            using (TimedLock.Lock(_sessionCache))
            {
                // TryGetValue leaves passWord null when Init was never called for this profile.
                _passwordCache.TryGetValue(profile, out var passWord);
                return RDOSessionUtils.CreateAndLogin(profile, passWord);
            }
        }


        public void ReturnRDOSession(string profile, RDOSession rdoSession)
        {
            try
            {
                RDOSessionUtils.LogoutAndDispose(rdoSession);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Error returning redemption session, profile [{profile}].");
            }

            // An unlocked early exit, checked again under the lock because another thread may
            // clear the profile in between.
            if (!_sessionCache.TryGetValue(profile, out _))
            {
                return;
            }

            using (TimedLock.Lock(_sessionCache))
            {
                if (!_sessionCache.TryGetValue(profile, out _))
                {
                    return;
                }

                // A counter back at zero is what lets ClearSession close this profile's cached
                // session.
                _sessionCounterCache[profile]--;
            }
        }


        public void ClearSession()
        {
            IDictionary<string, RDOSession> sessions;

            using (TimedLock.Lock(_sessionCache))
            {
                // Copied under the lock because the per-profile ClearSession removes entries, and
                // a Dictionary throws if it is modified while being enumerated.
                sessions = _sessionCache.ToDictionary(m => m.Key, m => m.Value);
            }

            foreach (var session in sessions)
            {
                ClearSession(session.Key);
            }
        }


        private void ClearSession(string profile)
        {
            if (!_sessionCache.TryGetValue(profile, out var current))
            {
                return;
            }

            try
            {
                using (TimedLock.Lock(_sessionCache))
                {
                    if (!_sessionCache.TryGetValue(profile, out var current2))
                    {
                        return;
                    }

                    if (_sessionCounterCache[profile] != 0)
                    {
                        //outlook session is still in use... can't close...
                        return;
                    }

                    // Entries are removed before logout and release, so even if those throw, the
                    // profile is gone from the cache and the exception is only logged.
                    _sessionCache.Remove(profile);
                    _sessionCounterCache.Remove(profile);

                    RDOSessionUtils.LogoutSession(current2);
                    RDOObjectUtils.ReleaseComObject(current2);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Error clearing redemption session, profile [{profile}].");
            }
        }

        public string GetPassword(string profile)
        {
            _passwordCache.TryGetValue(profile, out var password);
            return password;
        }

        public void Init(string profile, string passWord)
        {
            // Overwrites any earlier password for the profile; sessions already open are
            // unaffected.
            _passwordCache[profile] = passWord;
        }

        public SessionCache()
        {
            _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
            _sessionCache = new Dictionary<string, RDOSession>();
            _sessionCounterCache = new Dictionary<string, int>();
            // Concurrent because Init and GetPassword use it without taking the lock.
            _passwordCache = new ConcurrentDictionary<string, string>();
        }
    }
}
