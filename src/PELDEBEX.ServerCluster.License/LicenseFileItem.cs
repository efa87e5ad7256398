using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.License
{
    /// <summary>
    /// The content of the signed licence file (root element LicenseFileItem), read by XmlDataClass.
    /// </summary>
    [Serializable]
    public class LicenseFileItem
    {
        public LicenseProduct Product { get; set; }

        public string ActivationCode { get; set; }

        public DateTime ExpiryDate { get; set; }

        public bool IsOffline { get; set; }

        public int UserUpperLimit { get; set; }

        public List<ServerFeature> ServerFeatures { get; set; } = new List<ServerFeature>();

        /// <summary>
        /// The client features the licence grants in full to the server's own jobs.
        /// </summary>
        public List<ClientFeatureType> ClientFeatureTypes { get; set; } = new List<ClientFeatureType>();
    }

    [Serializable]
    public class LicenseProduct
    {
        public string Name { get; set; }
    }

    [Serializable]
    public class ServerFeature
    {
        public ServerFeatureType ServerFeatureType { get; set; }
    }

    /// <summary>
    /// The server features a licence grants; no code of the repository names one yet.
    /// </summary>
    public enum ServerFeatureType
    {
    }

    /// <summary>
    /// A user's licence for the client: the client features it grants.
    /// </summary>
    [Serializable]
    public class ClientLicense
    {
        public List<ClientFeatureType> ClientFeatureTypes { get; set; } = new List<ClientFeatureType>();
    }

    /// <summary>
    /// The client features a licence may grant, as the client and the sync engines check them.
    /// </summary>
    public enum ClientFeatureType
    {
        Application,
        AttachmentLinks,
        BulkEmail,
        BulkSMS,
        Calendar,
        Calendars,
        CallRecord,
        Document,
        Email,
        Estimate,
        Finance,
        Gathering,
        HSync,
        Image,
        Letter,
        LinkItems,
        LinkedItems,
        MSOutlookSync,
        MULTI_CURRENCY,
        Map,
        Note,
        PhoneCall,
        PromotionalEmail,
        RelatedItems,
        Roster,
        SMS,
        SharedCalendar,
        SharedList,
        Summary,
        TaskAssignmentEnabled,
        Ticket,
        UseLocalSyncApi,
        Waybill,
        WordPressSync,
        Workflow
    }

    public class LicenseException : Exception
    {
        public LicenseException(string message) : base(message)
        {
        }
    }
}
