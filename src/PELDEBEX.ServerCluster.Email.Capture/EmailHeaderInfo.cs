namespace PELDEBEX.ServerCluster.Email.Capture {
    using System;

    /// <summary>
    ///     This class stores information about a message from an email
    ///     server.  This information is used to track the emails that have
    ///     been examined by the system.
    /// </summary>
    [Serializable]
    public class EmailHeaderInfo {
        /// <summary>
        /// A public parameterless constructor lets serializers and binders create the object before
        /// setting its properties.
        /// </summary>
        public EmailHeaderInfo() {
        }

        /// <summary>
        /// The values are stored exactly as given, with no null or range check.
        /// </summary>
        public EmailHeaderInfo(string uidl, DateTime receivedDate) {
            UIDL = uidl;
            ReceivedDate = receivedDate;
        }

        /// <summary>
        ///     Represents the identifier used by the POP3/NNTP server to
        ///     uniquely identify the message.
        /// </summary>
        public string UIDL { get; set; }

        /// <summary>
        ///     Represents the received date and time of the message.  This value represents
        ///     the corected date based on offset of the client's timezone and the server's one.
        /// </summary>
        public DateTime ReceivedDate { get; set; }
    }
}
