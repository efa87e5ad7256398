/*
 * Builds a one-entry user list from the configured AccessId and caches it in a static field that
 * every instance shares. The list is rebuilt whenever the configured value changes.
 */
using System.Collections.Generic;
using System.Threading;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class LoginRepository : ILoginRepository
    {
        private static IList<string> _userCollection;
        private static readonly object Lock = new object();
        private readonly IQuickBooksDesktopWebConfigService _quckBooksDesktopWebConfigService;

        /// <inheritdoc />
        public LoginRepository(IQuickBooksDesktopWebConfigService quckBooksDesktopWebConfigService)
        {
            _quckBooksDesktopWebConfigService = quckBooksDesktopWebConfigService;
        }

        /// <inheritdoc />
        public IList<string> GetAllUsers()
        {
            var user = _quckBooksDesktopWebConfigService.Get().AccessId;
            var cached = _userCollection;
            // Index 0 can be read here because a published list always holds exactly one entry.
            if (cached!=null && cached[0] == user) return cached;
            lock (Lock)
            {
                Thread.MemoryBarrier();
                // The field is read again under the lock so a waiting thread reuses a list that
                // another thread has just published.
                cached = _userCollection;
                if (cached != null && cached[0] == user) return cached;

                var users = new List<string>();

                users.Add(user);
                _userCollection = users;
            }

            return _userCollection;
        }
    }
}
