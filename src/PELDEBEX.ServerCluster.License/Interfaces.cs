namespace PELDEBEX.ServerCluster.License
{
    public interface ILicense
    {
        bool HasLicense(ServerFeatureType serverFeatureType);

        bool ValidateUserLimit(int amount);

        LicenseFileItem LicenseFileItem { get; }

        ClientLicense ClientLicense { get; }
    }

    public interface ILicenseFile
    {
        /// <summary>
        /// Loads the licence beside the program; a licence that can't be loaded stops the program.
        /// </summary>
        void LoadLicense(string productName);

        /// <summary>
        /// Loads and checks the licence in the folder; throws when it is missing or invalid.
        /// </summary>
        void LoadLicense(string licenseFileDir, string productName);

        string LicenseFilename { get; }

        LicenseFileItem LicenseFileItem { get; }
    }

    /// <summary>
    /// Brings the users' client licences in line with a newly loaded licence file.
    /// </summary>
    public interface IClientLicenseManager
    {
        void AssignNewFeatures();

        void RemoveInvalidLicenseAndFeature();
    }
}
