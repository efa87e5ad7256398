using System;
using PELDEBEX.ServerCluster.License;

namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// A user's own licence for the Microsoft 365 sync: the server's licence, which holds a client licence only
    /// when a licence file grants one (License.ClientLicense is null here); otherwise the user's licence is refused.
    /// </summary>
    public class UserLicenseService : IUserLicenseService
    {
        private readonly ILicense _license;

        public UserLicenseService(ILicense license)
        {
            _license = license;
        }

        public ILicense LoadByUserId(Guid userId)
        {
            return _license.ClientLicense != null ? _license : throw new UnauthorizedAccessException("User " + userId + " holds no client licence.");
        }
    }
}
