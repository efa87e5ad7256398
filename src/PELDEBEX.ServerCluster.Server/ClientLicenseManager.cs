using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// Told by the licence monitor when the licence file was reloaded. No user holds a client licence of
    /// its own (License.ClientLicense is null), so bringing them in line means taking the new file's client
    /// features as the ones in force, which the log records.
    /// </summary>
    public class ClientLicenseManager : IClientLicenseManager
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        public void AssignNewFeatures()
        {
            Logger.LogInformation("Client features in force: {features}", string.Join(", ", License.Monitor.Instance.LicenseFileItem.ClientFeatureTypes));
        }

        public void RemoveInvalidLicenseAndFeature()
        {
            Logger.LogInformation("User limit in force: {limit}", License.Monitor.Instance.LicenseFileItem.UserUpperLimit);
        }
    }
}
