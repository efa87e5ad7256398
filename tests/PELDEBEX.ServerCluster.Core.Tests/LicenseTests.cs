using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using Moq;
using PELDEBEX.ServerCluster.License;
using Xunit;

namespace PELDEBEX.ServerCluster.Core.Tests
{
    public class LicenseTests
    {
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
            Assert.ThrowsAny<IOException>(() => licenseFile.LoadLicense(NewFolder(), PELDEBEXLicenseMessage.ANA_VANTAGE));
            Assert.Null(licenseFile.LicenseFileItem);
        }

        [Fact]
        public void LoadingRefusesAnUnsignedFile()
        {
            var dir = NewFolder();
            File.WriteAllText(Path.Combine(dir, PELDEBEXLicenseMessage.LICENSE_FILE_NAME), LicenseXml);
            var licenseFile = new LicenseFile();
            Assert.ThrowsAny<Exception>(() => licenseFile.LoadLicense(dir, PELDEBEXLicenseMessage.ANA_VANTAGE));
            Assert.Null(licenseFile.LicenseFileItem);
        }

        [Fact]
        public void SignatureHoldsOnlyForTheSignedTextAndItsKey()
        {
            using (var key = new RSACryptoServiceProvider(2048))
            using (var otherKey = new RSACryptoServiceProvider(2048))
            {
                var doc = new XmlDocument { PreserveWhitespace = true };
                doc.LoadXml(LicenseXml);
                var signedXml = new SignedXml(doc) { SigningKey = key };
                var reference = new Reference("");
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                signedXml.AddReference(reference);
                signedXml.ComputeSignature();
                doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));
                var signed = doc.OuterXml;

                Assert.True(Verify.VerifySignature(signed, key.ToXmlString(false)));
                Assert.False(Verify.VerifySignature(signed, otherKey.ToXmlString(false)));
                Assert.False(Verify.VerifySignature(signed.Replace(">5<", ">500<"), key.ToXmlString(false)));
                Assert.False(Verify.VerifySignature(LicenseXml, key.ToXmlString(false)));
            }
        }

        [Fact]
        public void ServerJobsGetOnlyTheFeaturesTheLicenceLists()
        {
            var license = new Mock<ILicense>();
            Assert.False(new LicenseProxy(license.Object).HasFullLicense(ClientFeatureType.CallRecord));

            var item = new LicenseFileItem();
            item.ClientFeatureTypes.Add(ClientFeatureType.WordPressSync);
            license.Setup(l => l.LicenseFileItem).Returns(item);
            Assert.False(new LicenseProxy(license.Object).HasFullLicense(ClientFeatureType.CallRecord));
            Assert.True(new LicenseProxy(license.Object).HasFullLicense(ClientFeatureType.WordPressSync));
        }
    }
}
