/*
 * Loads a password-protected X.509 certificate from the file path in the "Certificate" setting and
 * wraps it either as an IdentityModel security key or as RSA-SHA256 signing credentials. The
 * password comes from the "Password" setting and is passed through the encrypt service's Decrypt
 * first.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.IdentityModel.Tokens;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Configuration;

namespace PELDEBEX.ServerCluster.Core
{
    public class CertificateService : ICertificateService
    {
        private readonly IEncryptService _encryptService;
        private readonly IConfiguration _configuration;

        public CertificateService(IEncryptService encryptService, IConfiguration configuration)
        {
            _encryptService = encryptService;
            _configuration = configuration;
        }

        public SecurityKey GetSecurityKey()
        {
            var fileName = _configuration["Certificate"];
            var password = _configuration["Password"];
            // The decrypt and the certificate file load run again on every call, because nothing
            // is cached between calls.
            var decryptPassword = _encryptService.Decrypt(password);
            return new X509SecurityKey(new X509Certificate2(fileName, decryptPassword));
        }

        public SigningCredentials GetSigningCredentials()
        {
            var fileName = _configuration["Certificate"];
            var password = _configuration["Password"];
            var decryptPassword = _encryptService.Decrypt(password);
            var securityKey = new X509SecurityKey(new X509Certificate2(fileName, decryptPassword));
            // Signing with these credentials needs the certificate's private key, which is why the
            // file is opened with its password.
            return new SigningCredentials(securityKey, SecurityAlgorithms.RsaSha256Signature);
        }
    }
}
