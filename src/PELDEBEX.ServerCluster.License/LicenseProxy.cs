namespace PELDEBEX.ServerCluster.License
{
    public interface ILicenseProxy
    {
        bool HasFullLicense(ClientFeatureType clientFeatureType);
    }

    /// <summary>
    /// Answers the server's jobs from the loaded licence file; no licence grants nothing.
    /// </summary>
    public class LicenseProxy : ILicenseProxy
    {
        private readonly ILicense _license;

        public LicenseProxy(ILicense license)
        {
            _license = license;
        }

        public bool HasFullLicense(ClientFeatureType clientFeatureType)
        {
            var item = _license.LicenseFileItem;
            return item != null && item.ClientFeatureTypes.Contains(clientFeatureType);
        }
    }
}
