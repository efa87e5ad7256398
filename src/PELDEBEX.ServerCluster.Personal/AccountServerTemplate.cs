using System;
using System.Linq;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    /// Describes an email account
    /// </summary>
    public class AccountServerTemplate
    {
        /// <summary>
        /// Gets or sets the account Id.
        /// </summary> 
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the account type.
        /// Account type can be "imap" or "pop3".
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the account name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets whether the email downloaded from the server
        /// will be deleted.
        /// </summary>
        public bool DeleteEmail { get; set; }

        /// <summary>
        /// Gets or sets whether the downloaded emails will be deleted
        /// after the number of days defined in the <see cref="DeleteAfter"/> property.
        /// </summary>
        public int DeleteAfter { get; set; }

        /// <summary>
        /// Gets or sets whether the email will be downloaded to the computer.
        /// </summary>
        public bool DownloadEmail { get; set; }

        /// <summary>
        /// Gets or sets whether the account will be enabled or not.
        /// </summary>
        public bool EnableMoreSettings { get; set; }

        /// <summary>
        /// Indicates whether a copy of the sent mail should be saved 
        /// in the outgoing mail server.
        /// </summary>
        public bool SaveToOutgoingFolder { get; set; }

        /// <summary>
        /// Gets pr sets the mail server Id - the incoming mail server of this account.
        /// </summary>
        public Guid IncomingServerId { get; set; }

        /// <summary>
        /// Gets or sets the mail server Id - the outgoing mail server of this account.
        /// </summary>
        public Guid OutgoingServerId { get; set; }

        /// <summary>
        /// Gets or sets the version of the account. This number
        /// is incremented when the email address or username or password was changed.
        /// This number is sent together in the <see cref="PELDEBEX.ServerCluster.VCSync.AccountChange"/>
        /// class.
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Gets or sets the date when the account was created.
        /// </summary>
        public DateTime Timestamp { get; set; }
    }
}
