/*
 * Derives an HttpClient whose server-certificate check accepts a server in two cases: its
 * certificate hash is in a fixed list, or its chain builds up to an embedded root certificate and
 * its subject CN matches the company name given at construction. The root certificate is loaded
 * once, in the static constructor. If that load fails, the field stays null and every check that
 * reaches the chain step throws. The constructor attaches the check to the handler when it is an
 * HttpClientHandler, and otherwise to the process-wide ServicePointManager callback, which Dispose
 * removes again. A companion exception carries the HTTP status code of a failed response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Web.Properties;

namespace PELDEBEX.Utils.Web
{
    public class HttpClientExtension : HttpClient
    {
        private readonly string _companyName;
        /// <summary>
        /// Shared by all instances; it stays null when the embedded resource could not be loaded as
        /// a certificate.
        /// </summary>
        private static readonly X509Certificate2 _jalnelixRootCa;

        /// <summary>
        /// Compared case-insensitively against GetCertHashString, so either hex case matches; a
        /// match skips every other check.
        /// </summary>
        private readonly IList<string> _allowedThumbprints = new List<string>
        {
            "773aee63cf77ae714c3e685da08099aa50f9317c",
            "06c99353c2892ffc70b9d39170f462d32ccaed1b",
            "366b2bd5f8a78c4269d7bd0dfcb48caf6e0e24a1",
            "a0fca8b9994960c24c5cf8fb9772c6a030f878d2",
            "86d0b40958cf2c3c10b8ab2dae8a5b936e0c048a",
            "8f8758d13af8b8ec0f4a3d569fd4bd384e109fe1"
        };

        static HttpClientExtension()
        {
            try
            {
                _jalnelixRootCa = new X509Certificate2(Resources.JalnelixRoot);
            }
            catch (Exception)
            {
                //do nothing;
            }
        }

        private HttpClientExtension(string companyName, HttpMessageHandler httpMessageHandler)
            : base(httpMessageHandler)
        {
            // Raises the request timeout to one hour, up from HttpClient's default of 100 seconds.
            Timeout = TimeSpan.FromMinutes(60);
            _companyName = companyName;
            if (httpMessageHandler is HttpClientHandler clientHandler)
            {
                // A per-handler callback, so it applies only to requests sent through this
                // handler.
                clientHandler.ServerCertificateCustomValidationCallback =
                    (message, certificate, certChain, errors) =>
                        TrustRelationshipCertificateHandler(message, certificate, certChain, errors);
            }
            else
            {
                // Any other handler falls back to the static callback, which stays in effect for
                // the whole process until Dispose removes it.
                System.Net.ServicePointManager.ServerCertificateValidationCallback +=
                    TrustRelationshipCertificateHandler;
            }
        }

        /// <summary>
        /// Returns true for a listed hash, or for a chain ending at the embedded root whose leaf CN
        /// matches _companyName, and false otherwise; the error argument is never consulted.
        /// </summary>
        private bool TrustRelationshipCertificateHandler(object sender, X509Certificate cert,
            X509Chain chain,
            SslPolicyErrors error)
        {
            if (_allowedThumbprints.Any(ce => string.Equals(cert.GetCertHashString(), ce, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }

            if (_jalnelixRootCa != null)
            {
                // Offering the embedded root as an extra store lets the chain reach it without it
                // being installed in the machine store.
                chain.ChainPolicy.ExtraStore.Add(_jalnelixRootCa);
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chain.ChainPolicy.VerificationFlags = X509VerificationFlags.IgnoreNotTimeValid |
                                                      X509VerificationFlags.IgnoreNotTimeNested |
                                                      X509VerificationFlags.AllowUnknownCertificateAuthority;

                // A certificate that is not an X509Certificate2 throws here instead of returning
                // false.
                if (chain.Build(cert as X509Certificate2 ?? throw new InvalidOperationException()))
                {
                    // The last chain element is the root at which the chain ended.
                    var chainRoot = chain.ChainElements[chain.ChainElements.Count - 1].Certificate;
                    var jalnelixRootCaKey = _jalnelixRootCa.GetPublicKeyString();
                    if (jalnelixRootCaKey == null)
                    {
                        return false;
                    }

                    var jalnelixRootCaThumbprint = _jalnelixRootCa.Thumbprint;
                    if (jalnelixRootCaThumbprint == null)
                    {
                        return false;
                    }

                    // Both the public key and the thumbprint must match, so a different root with
                    // the same subject is rejected.
                    if (jalnelixRootCaKey.Equals(chainRoot.GetPublicKeyString()) &&
                        jalnelixRootCaThumbprint.Equals(chainRoot.Thumbprint))
                    {
                        IDictionary<string, string> subjectValues = new Dictionary<string, string>();
                        // Splits the subject on commas and then on equals signs: a part with an
                        // extra '=' is skipped, and a later duplicate key overwrites an earlier
                        // one. For example, "CN=alpha, O=beta" gives CN -> alpha and O -> beta.
                        foreach (var keyValue in cert.Subject.Split(','))
                        {
                            if (!string.IsNullOrWhiteSpace(keyValue))
                            {
                                var keyAndValue = keyValue.Split('=');
                                if (keyAndValue.Length == 2)
                                {
                                    var key = keyAndValue[0]?.Trim();
                                    var value = keyAndValue[1]?.Trim();
                                    if (!string.IsNullOrWhiteSpace(key)
                                        && !string.IsNullOrWhiteSpace(value))
                                    {
                                        subjectValues[key] = value;
                                    }
                                }
                            }
                        }

                        // A subject with no CN rejects the certificate.
                        if (!subjectValues.TryGetValue("CN", out var companyToTest))
                        {
                            return false;
                        }

                        return companyToTest.EqualsInvariant(_companyName);
                    }
                }
            }
            else
            {
                // Reached only when no listed hash matched and the root failed to load in the
                // static constructor.
                throw new ApplicationException(
                    "Problem with CertificationAthority - Certifikat nie zainstalowany!!!!");
            }

            // A chain that fails to build, or that ends at another root, falls through to here.
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (System.Net.ServicePointManager.ServerCertificateValidationCallback != null)
            {
                // Delegate removal matches both this instance and this method, so it removes only
                // this client's subscription; removing one that was never added leaves the
                // delegate unchanged.
                System.Net.ServicePointManager.ServerCertificateValidationCallback -=
                    TrustRelationshipCertificateHandler;
            }
        }
    }

    [Serializable]
    public class HttpRequestWithStatusCodeException : HttpRequestException
    {
        /// <summary>
        /// Keeps the status code alongside the response body, which base(httpResponseData) turns
        /// into the exception message.
        /// </summary>
        private readonly HttpStatusCode _httpStatusCode;

        public HttpRequestWithStatusCodeException(HttpStatusCode httpStatusCode, string httpResponseData)
            : base(httpResponseData)
        {
            _httpStatusCode = httpStatusCode;
        }

        public HttpStatusCode HttpStatusCode => _httpStatusCode;
    }
}
