using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace PELDEBEX.ServerCluster.License
{
    public static class Verify
    {
        /// <summary>
        /// True only when the document holds an XML signature that checks against the RSA public
        /// key given as key XML.
        /// </summary>
        public static bool VerifySignature(string xml, string publicKeyXml)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xml);

            var signatures = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            if (signatures.Count != 1)
            {
                return false;
            }

            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKeyXml);
                var signedXml = new SignedXml(doc);
                signedXml.LoadXml((XmlElement)signatures[0]);
                return signedXml.CheckSignature(rsa);
            }
        }
    }
}
