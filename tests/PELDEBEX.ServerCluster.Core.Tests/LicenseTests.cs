/*
 * Checks that LoadLicense fails both when the license file is missing and when it holds XML it
 * cannot verify. In both cases LicenseFileItem stays null. Each test uses its own new temp folder.
 */
using System;
using System.IO;
using PELDEBEX.ServerCluster.License;
using Xunit;

namespace PELDEBEX.ServerCluster.Core.Tests
{
    public class LicenseTests
    {
        /// <summary>
        /// Well-formed license XML carrying nothing beyond a product name and a user limit, which
        /// loading must still refuse.
        /// </summary>
        private const string LicenseXml =
            "<LicenseFileItem><Product><Name>PELDEBEX</Name></Product><UserUpperLimit>5</UserUpperLimit></LicenseFileItem>";

        private static string NewFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void LoadingRefusesAMissingFile()
        {
            var licenseFile = new LicenseFile();
            // ThrowsAny also accepts subclasses of IOException, such as FileNotFoundException.
            Assert.ThrowsAny<IOException>(() => licenseFile.LoadLicense(NewFolder(), PELDEBEXLicenseMessage.ANA_VANTAGE));
            Assert.Null(licenseFile.LicenseFileItem);
        }

        [Fact]
        public void LoadingRefusesAFileItCannotVerify()
        {
            var dir = NewFolder();
            File.WriteAllText(Path.Combine(dir, PELDEBEXLicenseMessage.LICENSE_FILE_NAME), LicenseXml);
            var licenseFile = new LicenseFile();
            Assert.ThrowsAny<Exception>(() => licenseFile.LoadLicense(dir, PELDEBEXLicenseMessage.ANA_VANTAGE));
            Assert.Null(licenseFile.LicenseFileItem);
        }
    }
}
