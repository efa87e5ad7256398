/*
 * Answers feature and user-limit questions from the license data held by the Monitor singleton, so
 * Monitor.InstanceOf must have run first or every call here throws.
 */
using PELDEBEX.ServerCluster.Server.Config;
using System.Linq;

namespace PELDEBEX.ServerCluster.License
{
    public class License : ILicense
    {
        private readonly IConfigurationManager _cfm;

        public License()
        {
        }

        public License(IConfigurationManager cfm)
        {
            _cfm = cfm;
        }

        public bool HasLicense(ServerFeatureType serverFeatureType)
        {
            return LicenseFileItem.ServerFeatures.Any(e => e.ServerFeatureType == serverFeatureType);
        }

        public bool ValidateUserLimit(int amount)
        {
            // Offline licenses always fail, and the limit is exclusive: with an upper limit of 10,
            // 9 passes and 10 fails.
            return !LicenseFileItem.IsOffline && amount < LicenseFileItem.UserUpperLimit;
        }

        public LicenseFileItem LicenseFileItem => Monitor.Instance.LicenseFileItem;

        public ClientLicense ClientLicense => null;
    }
}
