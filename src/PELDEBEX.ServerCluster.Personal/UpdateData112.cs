/*
 * Reads ConfigureDeviceXML from ConfigConst, removes the FaxServer entry whose DeviceKey is
 * FaxServer from the Services element, and writes the XML back without formatting. The UPDATE has
 * no WHERE clause, so every ConfigConst row receives the edited value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData112 : IUpdateData
    {
        #region IUpdateData Members

        public void Run(PELDEBEX.ServerCluster.Database.Access access)
        {
            const string queryText = "SELECT ConfigureDeviceXML FROM [dbo].[ConfigConst]";

            // Get the xml.
            access.Query(queryText, null, 30);
            var xml = PELDEBEX.ServerCluster.Database.DataBroker.LoadListOne<string>(access);

            // Remove the faxservers element as it is no longer required.
            xml = RemoveFaxServer(xml);

            // Update with new xml.
            const string updateText = "UPDATE [dbo].[ConfigConst] SET ConfigureDeviceXML=@ConfigureDeviceXML";

            var parms = new PELDEBEX.ServerCluster.Database.Parameters();
            parms.Add("@ConfigureDeviceXML", xml, null);

            access.ExecuteCommand(updateText, parms, 30);
        }

        /// <summary>
        /// XDocument.Parse throws on null or malformed input. A missing root, a missing Services
        /// element or no matching FaxServer leaves the content as it was, but it is still
        /// reserialized.
        /// </summary>
        internal string RemoveFaxServer(string configXml)
        {
            var doc = XDocument.Parse(configXml);

            var configElement = doc.Root;
            if (configElement != null)
            {
                var servicesElement = configElement.Element("Services");
                if (servicesElement != null)
                {
                    // SingleOrDefault throws when more than one FaxServer child has DeviceKey
                    // FaxServer. The string cast gives null for a FaxServer without a DeviceKey,
                    // so such entries never match.
                    var faxServers = servicesElement.Elements("FaxServer").SingleOrDefault(x => (string)x.Element("DeviceKey") == "FaxServer");

                    if (faxServers != null)
                    {
                        faxServers.Remove();
                    }
                }
            }

            return XDocumentUtils.ToXml(doc, SaveOptions.DisableFormatting);
        }
        #endregion
    }
}
