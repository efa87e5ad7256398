/*
 * Loads the client download settings once and caches them in a static field for all later calls.
 * If ClientDownload.xml exists, it is read from the current working directory. Otherwise a default
 * sets only PackageBaseUrl and leaves ProductBaseName null.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using System.Windows.Forms;
using System.IO;

namespace PELDEBEX.Deploy.ClientDownload
{
    public static class ClientDownloadUtils
    {
        private static ClientDownloadConfiguration _clientDownloadConfiguration;

        public static ClientDownloadConfiguration GetClientDownloadConfiguration()
        {
            // Once cached, later edits to the file are not picked up.
            if (_clientDownloadConfiguration != null)
                return _clientDownloadConfiguration;

            const string configfilename = "ClientDownload.xml";
            if (File.Exists(configfilename))
            {
                _clientDownloadConfiguration =
                    XmlDataClass.FromXmlFile<ClientDownloadConfiguration>(configfilename);

            }
            else {
                _clientDownloadConfiguration = new ClientDownloadConfiguration
                {
                    PackageBaseUrl = "http://packages.example:800/builds",
                };
            }
            return _clientDownloadConfiguration;
        }
    }

    public class ClientDownloadConfiguration
    {
        public string ProductBaseName { get; set; }

        public string PackageBaseUrl { get; set; }
    }
}
