using System;

namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// Holds details about the connected Desktop QuickBooks when the client wishes to connected to it with Desktop-QuickBooks-Web-Connector.
    /// </summary>
    [Serializable]
    public class QuickBooksDesktopDetails
    {
        /// <summary>
        /// The server domain name or ip address.
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// The port which the webservice is listening on for the Desktop-QuickBooks.
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// The access id, which is the company file name access id, allowing access into Desktop-QuickBooks from a remote location.
        /// </summary>
        public string AccessId { get; set; }

        /// <summary>
        /// The company name drawn from the certificate credentials.
        /// </summary>
        public string CertifacateCompanyName { get; set; }
    }
}
