/*
 * Reads the verification key once, in the static constructor, from the embedded resource whose
 * name ends in PublicKey.xml, and exposes that resource's XML text as KEY.
 */
using System.IO;
using System.Reflection;
using System.Xml;

namespace PELDEBEX.ServerCluster.License
{
    public class PublicKey
    {
        private static readonly string _KEY;

        private const string FILE_NAME = "PublicKey.xml";

        static PublicKey()
        {
            string[] resources = Assembly.GetExecutingAssembly()
                .GetManifestResourceNames();

            string resourceName = string.Empty;

            // The loop does not stop at the first match, so if several resource names end in the
            // file name, the last one wins.
            foreach (string name in resources)
            {
                if (name.EndsWith(FILE_NAME))
                {
                    resourceName = name;
                }
            }

            var streamReader = new StreamReader(Assembly.GetExecutingAssembly()
                .GetManifestResourceStream(resourceName));

            var xmlDocument = new XmlDocument();
            xmlDocument.Load(streamReader);

            _KEY = xmlDocument.InnerXml;
        }

        public static string KEY => _KEY;
    }
}
