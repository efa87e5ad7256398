/*
 * Keeps an in-memory map from connection id to ConnectionContext, guarded by one lock object taken
 * through TimedLock, so adds, removals and reads from different connections don't interleave. Add
 * ignores null contexts and blank ids, and it overwrites any existing entry with the same id.
 * Remove ignores blank ids and ids that aren't present.
 */
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.WebApi.Hubs
{
    public abstract class BaseConnectionService : IConnectionService, IConnectionManageService
    {
        private readonly IDictionary<string, ConnectionContext> _connectionContextDic;
        private readonly object _syncLock;

        protected BaseConnectionService()
        {
            _connectionContextDic = new Dictionary<string, ConnectionContext>();
            _syncLock = new object();
        }

        public IEnumerable<ConnectionContext> GetAllConnectionContexts()
        {
            using (TimedLock.Lock(_syncLock))
            {
                // The values are copied while the lock is held, so callers can enumerate the
                // snapshot while other connections keep changing the map.
                return _connectionContextDic.Values.ToList();
            }
        }

        public void AddConnectionContext(ConnectionContext connectionContext)
        {
            if (connectionContext == null)
                return;

            if (string.IsNullOrWhiteSpace(connectionContext.ConnectionId))
                return;

            using (TimedLock.Lock(_syncLock))
            {
                _connectionContextDic[connectionContext.ConnectionId] = connectionContext;
            }
        }

        public void RemoveConnectionContext(string connectionId)
        {
            if (string.IsNullOrWhiteSpace(connectionId))
                return;

            using (TimedLock.Lock(_syncLock))
            {
                _connectionContextDic.Remove(connectionId);
            }
        }
    }
}
