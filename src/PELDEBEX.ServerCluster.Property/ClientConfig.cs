/*
 * Holds one client configuration entry, keyed by a ClientConfigType that is mapped as the primary
 * "ItemType" field, with its XML text kept as a plain string.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property {
    [Item("ClientConfig", true)]
    [Serializable]
    public class ClientConfig : ObjectBase {

        ClientConfigType m_dataType;

        [Field("ItemType", IsPrimary = true, Type = typeof(ClientConfigType))]
        public ClientConfigType ConfigType {
            get {
                return this.m_dataType;
            }
            set {
                this.m_dataType = value;
            }
        }

        /// <summary>
        /// The mapping attribute is on this backing field, not on the property as it is for
        /// ConfigType.
        /// </summary>
        [Field("ConfigXml")]
        string m_configXml;

        public string ConfigXml {
            get {
                return m_configXml;
            }
            set {
                m_configXml = value;
            }
        }

    }
}
