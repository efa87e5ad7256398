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
            if (_userCollection!=null) return _userCollection;
            lock (Lock)
            {
                Thread.MemoryBarrier();
                if (_userCollection != null) return _userCollection;

                var users = new List<string>();

               var user = _quckBooksDesktopWebConfigService.Get().AccessId;

                users.Add(user);
                _userCollection = users;
            }

            return _userCollection;
        }
    }
}
