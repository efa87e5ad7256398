/*
 * Holds one user's mail account settings as a serializable object: login credentials, incoming and
 * outgoing server links, download and deletion options, and sync settings for email, contacts,
 * calendar, categories, invoices and projects. Each stored value is named by a FieldAttribute,
 * placed either on a backing field or on a property. Structured values are stored through private
 * string properties that turn them into XML (sync configs and folder lists) or JSON (QuickBooks
 * and WordPress details). Passwords are encrypted when set and decrypted when read. Each server
 * object and its Guid id are kept in step so that the id survives when no server object is
 * attached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    /// <summary>
    /// Fields marked DebuggerBrowsable Never are hidden from the debugger. Their values are reached
    /// through the public properties or through the string properties that carry the stored
    /// FieldAttribute names.
    /// </summary>
    [ItemAttribute("Account", false)]
    [Serializable]
    public class Account : ObjectBase<Account>, IDefault
    {
        #region Variables

        /// <summary>
        /// Holds the name already lowercased by the Username setter, so a name set through that
        /// property never keeps upper-case letters.
        /// </summary>
        [FieldAttribute("Username")]
        private string m_username;

        /// <summary>
        /// Holds the text produced by EncryptRegistry. The FieldAttribute sits on this raw field,
        /// which holds the encrypted form rather than the plain password.
        /// </summary>
        [FieldAttribute("Password")]
        private string m_password;

        /// <summary>
        /// Live server object behind IncomingServer. It has no FieldAttribute, so only
        /// m_incomingServerId carries the link in the stored fields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AccountServer server;

        /// <summary>
        /// Fallback id. The IncomingServer setter refreshes it from a non-null server, and the
        /// IncomingServerId getter returns it only while no server object is attached.
        /// </summary>
        [FieldAttribute("IncomingServerId")]
        private Guid m_incomingServerId;

        /// <summary>
        /// Live server object behind OutgoingServer, not marked for storage. m_outgoingServerId
        /// carries its id instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AccountServer outgoingServer;

        [FieldAttribute("OutgoingServerId")]
        private Guid m_outgoingServerId;

        [FieldAttribute("EmailAddress")]
        private string m_emailAddress;

        /// <summary>
        /// Has no FieldAttribute of its own. The OutgoingUsername property carries the stored name
        /// instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_outgoingUsername;

        /// <summary>
        /// Encrypted like m_password, but a null or empty outgoing password is stored as an empty
        /// string and is not passed to EncryptRegistry.
        /// </summary>
        [FieldAttribute("OutgoingPassword")]
        private string m_outgoingPassword;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SyncConfig emailSyncConfig;

        /// <summary>
        /// XML bridge for EmailSyncConfig under the EmailSyncConfig field name. Reading yields null
        /// when the config is null, and writing null clears the config instead of deserializing.
        /// The other SyncConfig string properties below follow the same pattern.
        /// </summary>
        [FieldAttribute("EmailSyncConfig")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string EmailSyncConfigString
        {
            get
            {
                return this.EmailSyncConfig?.ToXml();
            }
            set
            {
                this.EmailSyncConfig = value != null ? value.FromXml<SyncConfig>() : null;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SyncConfig contactSyncConfig;

        /// <summary>
        /// Same null-aware XML round trip as EmailSyncConfigString, applied to ContactSyncConfig.
        /// </summary>
        [FieldAttribute("ContactSyncConfig")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ContactSyncConfigString
        {
            get
            {
                return this.ContactSyncConfig?.ToXml();
            }
            set
            {
                this.ContactSyncConfig = value != null ? value.FromXml<SyncConfig>() : null;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SyncConfig calendarSyncConfig;

        [FieldAttribute("CalendarSyncConfig")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string CalendarSyncConfigString
        {
            get
            {
                return this.CalendarSyncConfig?.ToXml();
            }
            set
            {
                this.CalendarSyncConfig = value != null ? value.FromXml<SyncConfig>() : null;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SyncConfig categorySyncConfig;

        /// <summary>
        /// Same XML round trip, applied to CategorySyncConfig.
        /// </summary>
        [FieldAttribute("CategorySyncConfig")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string CategorySyncConfigString
        {
            get
            {
                return this.CategorySyncConfig?.ToXml();
            }
            set
            {
                this.CategorySyncConfig = value != null ? value.FromXml<SyncConfig>() : null;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IList<Folder> emailSyncFolders;

        /// <summary>
        /// Deserializes into a concrete List&lt;Folder&gt;, although the field is typed
        /// IList&lt;Folder&gt;. A list restored from a non-null string is therefore a
        /// List&lt;Folder&gt;, even if some other IList implementation was assigned before storing.
        /// </summary>
        [FieldAttribute("EmailSyncFolders")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string EmailSyncFoldersString
        {
            get
            {
                return this.EmailSyncFolders?.ToXml();
            }
            set
            {
                this.EmailSyncFolders = value != null ? value.FromXml<List<Folder>>() : null;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IList<Folder> contactSyncFolders;

        [FieldAttribute("ContactSyncFolders")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ContactSyncFoldersString
        {
            get
            {
                return this.ContactSyncFolders?.ToXml();
            }
            set
            {
                this.ContactSyncFolders = value != null ? value.FromXml<List<Folder>>() : null;
            }
        }

        /// <summary>
        /// Typed List&lt;Folder&gt;, unlike the email and contact folder fields, to match the
        /// CalendarSyncFolders property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Folder> calendarSyncFolders;

        [FieldAttribute("CalendarSyncFolders")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string CalendarSyncFoldersString
        {
            get
            {
                return this.CalendarSyncFolders?.ToXml();
            }
            set
            {
                this.CalendarSyncFolders = value != null ? value.FromXml<List<Folder>>() : null;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SyncConfig invoiceSyncConfig;

        /// <summary>
        /// Same XML round trip, applied to InvoiceSyncConfig. A null string clears the config
        /// rather than keeping the constructor default.
        /// </summary>
        [FieldAttribute("InvoiceSyncConfig")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string InvoiceSyncConfigString
        {
            get
            {
                return this.InvoiceSyncConfig?.ToXml();
            }
            set
            {
                this.InvoiceSyncConfig = value != null ? value.FromXml<SyncConfig>() : null;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SyncConfig projectSyncConfig;

        [FieldAttribute("ProjectSyncConfig")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ProjectSyncConfigString
        {
            get
            {
                return this.ProjectSyncConfig?.ToXml();
            }
            set
            {
                this.ProjectSyncConfig = value != null ? value.FromXml<SyncConfig>() : null;
            }
        }

        /// <summary>
        /// Raw int behind CategoryColor. Any value outside 0 to 25 is reset to 0 the next time
        /// CategoryColor is read.
        /// </summary>
        [FieldAttribute("CategoryColor")]
        private int m_categoryColor;

        /// <summary>
        /// Has no FieldAttribute here. The AccessToken property carries the stored name, and the
        /// value is kept as plain text with no encryption step.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_accessToken;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_refreshToken;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private QuickBooksSessionDetails quickBooksOnlineAuthDetails;

        /// <summary>
        /// Unlike the sync-config bridges, the JSON bridges do no null check of their own. Every
        /// value, null included, goes straight to JsonUtils.ToJson or JsonUtils.FromJson, so null
        /// handling rests with JsonUtils.
        /// </summary>
        [FieldAttribute("QuickBooksOnlineAuthDetails")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string QuickBooksOnlineAuthDetailsString
        {
            get
            {
                return JsonUtils.ToJson(this.QuickBooksOnlineAuthDetails, null);
            }
            set
            {
                this.QuickBooksOnlineAuthDetails = JsonUtils.FromJson<QuickBooksSessionDetails>(value, null);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private QuickBooksDesktopDetails quickBooksDesktopAuthDetails;

        [FieldAttribute("QuickBooksDesktopAuthDetails")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string QuickBooksDesktopAuthDetailsString
        {
            get
            {
                return JsonUtils.ToJson(this.QuickBooksDesktopAuthDetails, null);
            }
            set
            {
                this.QuickBooksDesktopAuthDetails = JsonUtils.FromJson<QuickBooksDesktopDetails>(value, null);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private WordPressConfig wordPressConfig;

        /// <summary>
        /// JSON bridge for WordPressConfig. Writing a string replaces the instance the constructor
        /// created with whatever JsonUtils.FromJson returns.
        /// </summary>
        [FieldAttribute("WordPressConfig")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string WordPressConfigString
        {
            get
            {
                return JsonUtils.ToJson(this.WordPressConfig, null);
            }
            set
            {
                this.WordPressConfig = JsonUtils.FromJson<WordPressConfig>(value, null);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Fills in defaults so that a new account starts with empty folder lists and a fresh
        /// SyncConfig for each sync area, instead of nulls. The QuickBooks details are left null,
        /// and WordPressConfig gets a new instance. Assigning null later to one of the string
        /// bridges replaces the matching default with null.
        /// </summary>
        public Account()
        {
            EmailProvider = EmailProvider.Normal;
            // Fixed earliest start date, used until a caller sets StartDownloadDate.
            StartDownloadDate = new DateTime(1753, 01, 01);
            Type = AccountType.Custom;
            EmailSyncFolders = new List<Folder>();
            CalendarSyncFolders = new List<Folder>();
            ContactSyncFolders = new List<Folder>();
            ContactSyncConfig = new SyncConfig();
            CalendarSyncConfig = new SyncConfig();
            EmailSyncConfig = new SyncConfig();
            CategorySyncConfig = new SyncConfig();
            InvoiceSyncConfig = new SyncConfig();
            ProjectSyncConfig = new SyncConfig();
            WordPressConfig = new WordPressConfig();
        }
        #endregion

        #region Properties

        #region Base
        /// <summary>
        /// Type of Account
        /// </summary>
        [FieldAttribute("Type", Type = typeof(AccountType))]
        public AccountType Type { get; set; }

        /// <summary>
        /// User of the email
        /// </summary>
        [FieldAttribute("UserId")]
        public Guid UserId { get; set; }

        /// <summary>
        /// Full Name of the user
        /// </summary>
        [FieldAttribute("FullName")]
        public string FullName { get; set; }

        /// <summary>
        /// Username to Logon
        /// </summary>
        public string Username
        {
            get { return this.m_username; }
            set
            {
                // The 64-character limit is checked before lowercasing. A null value passes the
                // check and is stored as null through the null-conditional call.
                if (value != null && value.Length > 64)
                    throw new ArgumentOutOfRangeException("value", value, "value cannot have more that 64 chars");

                this.m_username = value?.ToLowerInvariant();
            }
        }

        /// <summary>
        /// Password for logon
        /// </summary>
        public string Password
        {
            get
            {
                // An unset password reads back as an empty string, so DecryptRegistry never runs
                // on null or empty data.
                if (string.IsNullOrEmpty(this.m_password)) return string.Empty;
                return this.m_password.DecryptRegistry();
            }
            set
            {
                // The limit is checked on the plain text before EncryptRegistry runs. Only the
                // encrypted result is kept.
                if (value != null && value.Length > 64)
                    throw new ArgumentOutOfRangeException("value", value, "value cannot have more that 64 chars");

                this.m_password = value.EncryptRegistry();
            }
        }

        /// <summary>
        /// This tells that the email will be deleted from the server after it is downloaded
        /// </summary>
        [FieldAttribute("DeleteEmail")]
        public bool DeleteEmail { get; set; }

        /// <summary>
        /// This says how many days after that this email wills be deleted
        /// </summary>
        [FieldAttribute("DeleteAfter")]
        public int DeleteAfter { get; set; }

        /// <summary>
        /// Specifies if the e-mail messages will be downloaded from the serve
        /// </summary>
        [FieldAttribute("DownloadEmail")]
        public bool DownloadEmail { get; set; }

        /// <summary>
        /// Type of email provider
        /// </summary>
        [FieldAttribute("EmailProvider", Type = typeof(EmailProvider))]
        public EmailProvider EmailProvider { get; set; }

        /// <summary>
        /// Incoming server
        /// </summary>
        public AccountServer IncomingServer
        {
            get { return this.server; }
            set
            {
                // Assigning null detaches the server object but keeps the last id. For example,
                // setting a server with Id A and then null leaves IncomingServerId returning A.
                this.server = value;
                this.m_incomingServerId = value?.Id ?? this.m_incomingServerId;
            }
        }

        /// <summary>
        /// Incoming server Id
        /// </summary>
        public Guid IncomingServerId
        {
            // Prefers the attached server's Id, so the id and the object cannot disagree while a
            // server is set.
            get { return this.IncomingServer?.Id ?? this.m_incomingServerId; }
            set
            {
                // Writes are ignored while a server object is attached, because the getter would
                // return that server's Id anyway. An id loaded from storage therefore only takes
                // effect when no server is attached.
                if (this.IncomingServer == null)
                    this.m_incomingServerId = value;
            }
        }

        /// <summary>
        /// Outgoing server
        /// </summary>
        public AccountServer OutgoingServer
        {
            get { return this.outgoingServer; }
            set
            {
                // Follows the same rules as IncomingServer: a null assignment keeps the last known
                // outgoing id.
                this.outgoingServer = value;
                this.m_outgoingServerId = value?.Id ?? this.m_outgoingServerId;
            }
        }

        public Guid OutgoingServerId
        {
            // Returns the attached outgoing server's Id when there is one, otherwise the stored
            // fallback id.
            get { return this.OutgoingServer?.Id ?? this.m_outgoingServerId; }
            set
            {
                // Ignored while OutgoingServer is set, matching IncomingServerId.
                if (this.OutgoingServer == null)
                    this.m_outgoingServerId = value;
            }
        }

        /// <summary>
        /// Indicates if outgoing emails will be saved to sent items folder
        /// </summary>
        [FieldAttribute("SaveToOutgoingFolder")]
        public bool SaveToOutgoingFolder { get; set; }

        /// <summary>
        /// Email address in the account
        /// </summary>
        public string EmailAddress
        {
            get { return this.m_emailAddress; }
            set
            {
                // Same 64-character limit as Username, but the address keeps its original case.
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("value", value, "value cannot have more that 64 chars");
                }

                this.m_emailAddress = value;
            }
        }

        /// <summary>
        /// Username for sending the email, this may be the same as Username or its different
        /// </summary>
        [FieldAttribute("OutgoingUsername")]
        public string OutgoingUsername
        {
            get { return this.m_outgoingUsername; }
            set { this.m_outgoingUsername = value; }
        }

        /// <summary>
        /// Password for sending the email
        /// </summary>
        public string OutgoingPassword
        {
            get
            {
                // Mirrors the Password getter: the empty string stored for a cleared password
                // reads back as empty and is not decrypted.
                if (string.IsNullOrEmpty(this.m_outgoingPassword)) return string.Empty;
                return this.m_outgoingPassword.DecryptRegistry();
            }
            set
            {
                // Null or empty clears the stored value to an empty string, skipping both the
                // length check and encryption.
                if (string.IsNullOrEmpty(value))
                {
                    this.m_outgoingPassword = string.Empty;
                    return;
                }

                // The length check only runs on non-empty input, after the early return above.
                if (value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("value", value, "value cannot have more that 64 chars");
                }

                this.m_outgoingPassword = value.EncryptRegistry();
            }
        }

        /// <summary>
        /// Signature to apply to emails when sent
        /// </summary>
        [FieldAttribute("SignatureId")]
        public Guid SignatureId { get; set; }

        /// <summary>
        /// Date to start downloading emails
        /// </summary>
        [FieldAttribute("StartDownloadDate")]
        public DateTime StartDownloadDate { get; set; }

        /// <summary>
        /// Download emails from the client
        /// </summary>
        [FieldAttribute("DownloadEmailFromClient")]
        public bool DownloadEmailFromClient { get; set; }

        /// <summary>
        /// Max tolerance for downloading emails
        /// </summary>
        [FieldAttribute("MaxDownloadTimePerAccount")]
        public int MaxDownloadTimePerAccount { get; set; }

        /// <summary>
        /// Use this account to send bulk emails
        /// </summary>
        [FieldAttribute("IsBulkEmailAccount")]
        public bool IsBulkEmailAccount { get; set; }

        /// <summary>
        /// Is this the default account
        /// </summary>
        [FieldAttribute("IsDefault")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// Is this account enabled
        /// </summary>
        [FieldAttribute("Enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Time between sincronizations
        /// </summary>
        [FieldAttribute("Interval")]
        public int Interval { get; set; }

        /// <summary>
        /// Profile to sync
        /// </summary>
        [FieldAttribute("Profile")]
        public string Profile { get; set; }

        /// <summary>
        /// Configuration for the email
        /// </summary>
        public SyncConfig EmailSyncConfig
        {
            get
            {
                // Returns the same instance that EmailSyncConfigString serializes, so changes made
                // to it through this property are what gets stored.
                return this.emailSyncConfig;
            }
            set
            {
                this.emailSyncConfig = value;
            }
        }

        /// <summary>
        /// Configuration for the contacts
        /// </summary>
        public SyncConfig ContactSyncConfig
        {
            get
            {
                return this.contactSyncConfig;
            }
            set
            {
                this.contactSyncConfig = value;
            }
        }

        /// <summary>
        /// Configuration for the Calendar
        /// </summary>
        public SyncConfig CalendarSyncConfig
        {
            get
            {
                return this.calendarSyncConfig;
            }
            set
            {
                this.calendarSyncConfig = value;
            }
        }

        /// <summary>
        /// Configuration for the Categories
        /// </summary>
        public SyncConfig CategorySyncConfig
        {
            get
            {
                return this.categorySyncConfig;
            }
            set
            {
                this.categorySyncConfig = value;
            }
        }

        /// <summary>
        /// Folders to sync for the email
        /// </summary>
        public IList<Folder> EmailSyncFolders
        {
            get
            {
                // Returns the stored list itself. Items added or removed through it appear in
                // EmailSyncFoldersString.
                return this.emailSyncFolders;
            }
            set
            {
                this.emailSyncFolders = value;
            }
        }

        /// <summary>
        /// Folders to sync for the contacts
        /// </summary>
        public IList<Folder> ContactSyncFolders
        {
            get
            {
                return this.contactSyncFolders;
            }
            set
            {
                this.contactSyncFolders = value;
            }
        }

        /// <summary>
        /// Folder to sync for the calendar
        /// </summary>
        public List<Folder> CalendarSyncFolders
        {
            get
            {
                // Returns the stored List<Folder> that CalendarSyncFoldersString serializes and
                // replaces.
                return this.calendarSyncFolders;
            }
            set
            {
                this.calendarSyncFolders = value;
            }
        }

        /// <summary>
        /// Configuration for the Invoices
        /// </summary>
        public SyncConfig InvoiceSyncConfig
        {
            get
            {
                return this.invoiceSyncConfig;
            }
            set
            {
                this.invoiceSyncConfig = value;
            }
        }

        /// <summary>
        /// Configuration for the Project
        /// </summary>
        public SyncConfig ProjectSyncConfig
        {
            get
            {
                return this.projectSyncConfig;
            }
            set
            {
                this.projectSyncConfig = value;
            }
        }

        /// <summary>
        /// the category color for creation of the accounting categories
        /// </summary>
        public CategoryColor CategoryColor
        {
            get
            {
                // Out-of-range values such as -1 or 26 are written back to the field as 0, so
                // reading also repairs the stored number. A value of 25 passes through unchanged.
                if (this.m_categoryColor < 0 || this.m_categoryColor > 25)
                    this.m_categoryColor = 0;

                return (CategoryColor)this.m_categoryColor;
            }
            set
            {
                // Writing does no range check. An out-of-range enum value is stored as is and only
                // reset on the next read.
                this.m_categoryColor = (int)value;
            }
        }

        /// <summary>
        /// Access token
        /// </summary>
        [FieldAttribute("AccessToken")]
        public string AccessToken
        {
            get
            {
                return this.m_accessToken;
            }
            // Stored as given, including null. The value is not encrypted, unlike the passwords.
            set
            {
                this.m_accessToken = value;
            }
        }

        /// <summary>
        /// Refresh token
        /// </summary>
        [FieldAttribute("RefreshToken")]
        public string RefreshToken
        {
            get
            {
                return this.m_refreshToken;
            }
            set
            {
                this.m_refreshToken = value;
            }
        }

        /// <summary>
        /// the details for authentication and accessing QuickBooks Online API
        /// </summary>
        public QuickBooksSessionDetails QuickBooksOnlineAuthDetails
        {
            get
            {
                // Returns the instance that QuickBooksOnlineAuthDetailsString turns into JSON. The
                // constructor leaves it null until set.
                return this.quickBooksOnlineAuthDetails;
            }
            set
            {
                this.quickBooksOnlineAuthDetails = value;
            }
        }

        /// <summary>
        /// the details for authentication and accessing QuickBooks Desktop
        /// </summary>
        public QuickBooksDesktopDetails QuickBooksDesktopAuthDetails
        {
            get
            {
                // Returns the instance behind QuickBooksDesktopAuthDetailsString. It is null on a
                // new account until assigned or loaded.
                return this.quickBooksDesktopAuthDetails;
            }

            set
            {
                this.quickBooksDesktopAuthDetails = value;
            }
        }

        /// <summary>
        /// configuration for WordPress
        /// </summary>
        public WordPressConfig WordPressConfig
        {
            get
            {
                // Returns the instance created by the constructor, or the one last deserialized by
                // WordPressConfigString.
                return this.wordPressConfig;
            }
            set
            {
                this.wordPressConfig = value;
            }
        }
        #endregion
        #endregion Properties
    }
}
