using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    /// Describes a mailbox account.
    /// </summary>
    internal class Account
    {       
        /// <summary>
        /// Gets or sets the Id of the specified account.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the email address of this acccount.
        /// </summary>
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the type of this account.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the username (if different from <see cref="EmailAddress"/>).
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the full name of the account user.
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// Getsor sets the password value for the current account.
        /// </summary>
        public string Password { get; set; }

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
        /// Gets or sets whether this account will be set as default account.
        /// The default account is accociated with a profile. The
        /// default account is used when sending new emails.
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// If account is marked as Exchange account, google account or outlook account, then this property
        /// will be used for determine how to handle oAuth.
        /// </summary>
        public string EmailProvider { get; set; }
        
        /// <summary>
        /// Indicates whether a copy of the sent mail should be saved 
        /// in the outgoing mail server.
        /// </summary>
        public bool SaveToOutgoingFolder { get; set; }

        /// <summary>
        /// Gets or sets a username that is different from the login username.
        /// This is for SMTP only.
        /// </summary>
        public string OutgoingUsername { get; set; }


        /// <summary>
        /// Gets or sets a password that is different from the login password.
        /// This is for SMTP only.
        /// </summary>
        public string OutgoingPassword { get; set; }
        
        /// <summary>
        /// Gets or set the date where incoming email will be downloaded
        /// from the server.
        /// </summary>
        public DateTime StartDownloadDate { get; set; }

        /// <summary>
        /// Gets or sets whether the incoming emails will be downloaded
        /// to the client.
        /// </summary>
        public bool DownloadEmailFromClient { get; set; }


        /// <summary>
        /// Gets or sets the maximum download time per account.
        /// </summary>
        public int MaxDownloadTimePerAccount { get; set; }

        /// <summary>
        /// Gets or sets whether the account will be used in bulk email.
        /// </summary>
        public bool IsBulkEmailAccount { get; set; }

        /// <summary>
        /// Gets or sets whether this account is enabled or not enabled.
        /// When this is not enabled, this account will not be queried
        /// by the VCSync.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets the polling interval in seconds.
        /// </summary>
        public int Interval { get; set; }


        /// <summary>
        /// Gets or sets the email profile name.
        /// </summary>
        public string Profile { get; set; }

        /// <summary>
        /// Gets or sets the email sync folders.
        /// </summary>
        public IList<Folder> EmailSyncFolders { get; set; }

        /// <summary>
        /// Gets or sets the contact sync folders.
        /// </summary>
        public IList<Folder> ContactSyncFolders { get; set; }

        /// <summary>
        /// Gets or sets the calendar sync folders.
        /// </summary>
        public IList<Folder> CalendarSyncFolders { get; set; }

        /// <summary>
        /// Gets or sets the email sync config.
        /// </summary>
        public SyncConfig EmailSyncConfig { get; set; }

        /// <summary>
        /// Gets or sets the contact sync config.
        /// </summary>
        public SyncConfig ContactSyncConfig { get; set; }

        /// <summary>
        /// Gets or sets the calendar sync config.
        /// </summary>
        public SyncConfig CalendarSyncConfig { get; set; }

        /// <summary>
        /// Gets or sets the category sync config.
        /// </summary>
        public SyncConfig CategorySyncConfig { get; set; }

        /// <summary>
        /// Gets or sets the category color configured for the account.
        /// </summary>
        public int CategoryColor { get; set; }

        /// <summary>
        /// Gets pr sets the mail server Id - the incoming mail server of this account.
        /// </summary>
        public Guid IncomingServerId { get; set; }

        /// <summary>
        /// Gets or sets the mail server Id - the outgoing mail server of this account.
        /// </summary>
        public Guid OutgoingServerId { get; set; }

        /// <summary>
        /// Gets or sets the UserId assigned for the current account.
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// Gets or sets the signature Id assigned for the current account.
        /// </summary>
        public Guid SignatureId { get; set; }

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

        /// <summary>
        /// Used for google account.
        /// </summary>
        public string RefreshToken { get; set; }

        /// <summary>
        /// Access token for oAuth account.
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// Invoice sync option
        /// </summary>
        public SyncConfig InvoiceSyncConfig { get; set; }

        /// <summary>
        /// Project sync option.
        /// </summary>
        public SyncConfig ProjectSyncConfig { get; set; }

        /// <summary>
        /// Quickbooks online authentication
        /// </summary>
        public QuickBooksSessionDetails QuickBooksOnlineAuthDetails { get; set; }

        /// <summary>
        /// Quickbooks desktop authentication
        /// </summary>
        public string QuickBooksDesktopAuthDetails { get; set; }

        /// <summary>
        /// WordPress authentication
        /// </summary>
        public string WordPressConfig { get; set; }
    }
}
