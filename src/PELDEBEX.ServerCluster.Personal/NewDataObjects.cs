/*
 * Property-only classes that describe mail account templates, server and folder settings, and
 * per-service sync options for Outlook and Google; none has methods, so there is no call order. An
 * EmailAccountTemplate pairs a plain AccountServer for incoming mail with an SmtpServer for
 * outgoing mail. The Outlook and Google configs each hold one NewSyncConfig per data kind,
 * alongside lists of the folders or calendars to sync.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;

namespace PELDEBEX.ServerCluster.Personal
{
	/// <summary>
	/// Flat server record whose fields merge incoming settings such as check interval, APOP and
	/// retrieval limits with the outgoing flags that SmtpServer carries separately.
	/// </summary>
	public class OldAccountServer
	{
		public Guid Id { get; set; }
		public string Label { get; set; }
		public string Name { get; set; }
		public int Port { get; set; }
		public MailAuthType AuthType { get; set; }
		public MailProtocol Protocol { get; set; }
		public EncryptedConnectionType EncryptedConnectionType { get; set; }
		public bool RequireAuthentication { get; set; }
		public bool UseIncomingAccount { get; set; }
		public bool CaptureOutgoingEmail { get; set; }
		public int CheckInterval { get; set; }
		public int MaxEmailsToRetrieve { get; set; }
		public bool UseApop { get; set; }
		public string DefaultImapOutgoingFolderName { get; set; }
		public int MaxDownloadTimePerAccount { get; set; }
	}

	public class QuickBooksDesktopDetails
	{
		public string ServerName { get; set; }
		public int Port { get; set; }
		public string AccessId { get; set; }
		public string CertifacateCompanyName { get; set; }
	}


	public class NewEmailAccount
	{
		public Guid Id { get; set; }
		public Guid OwnerId { get; set; }
		public bool IsDefault { get; set; }
		public string Type { get; set; }
	}

	public class EmailAccountTemplate
	{
		public Guid Id { get; set; }
		public AccountType AccountType { get; set; }
		public string Name { get; set; }
		/// <summary>
		/// Only the outgoing side uses the SmtpServer subtype, so authentication and capture flags
		/// exist for outgoing mail alone.
		/// </summary>
		public AccountServer IncomingServer { get; set; }
		public SmtpServer OutgoingServer { get; set; }
		public bool DeleteEmail { get; set; }
		public int DeleteAfter { get; set; }
		public bool SaveToOutgoingFolder { get; set; }
		public ServerProviderType ServerProviderType { get; set; }
		public int OrderIndex { get; set; }
		public int Version { get; set; }
		public DateTime Timestamp { get; set; }
	}

	public class AccountServer
	{
		public string Name { get; set; }
		public int Port { get; set; }
		public MailProtocol Protocol { get; set; }
		public SslStartupMode SslMode { get; set; }
		public AuthenticationMethods AuthenticationMethod { get; set; }
	}

	/// <summary>
	/// Inherits Name, Port, Protocol, SslMode and AuthenticationMethod from AccountServer, so it
	/// can be passed wherever an AccountServer is expected.
	/// </summary>
	public class SmtpServer : AccountServer
	{
		public bool RequireAuthentication { get; set; }
		public bool UseIncomingAccount { get; set; }
		public bool CaptureOutgoingEmail { get; set; }
	}

	public class AccountFolder
	{
		public string Path { get; set; }
		public bool IsDefault { get; set; }
	}

	/// <summary>
	/// Each direction is switched on its own. The External flags govern changes arriving from the
	/// outside service, and the JalneLix flags govern changes sent to it. IsEnabled is a separate
	/// flag from the six direction flags.
	/// </summary>
	public class NewSyncConfig
	{
		public bool IsEnabled { get; set; }
		public bool IsSyncAddFromExternal { get; set; }
		public bool IsSyncUpdateFromExternal { get; set; }
		public bool IsSyncDeleteFromExternal { get; set; }
		public bool IsSyncAddFromJalneLix { get; set; }
		public bool IsSyncUpdateFromJalneLix { get; set; }
		public bool IsSyncDeleteFromJalneLix { get; set; }
	}


	public class AccountCategory
	{
		public Guid Id { get; set; }
		public bool IsDefault { get; set; }
	}

	/// <summary>
	/// Adds no members, so an IMAP folder carries only the inherited Path and IsDefault.
	/// </summary>
	public class ImapFolder : AccountFolder
	{
	}

	public class OutlookAccountConfig
	{
		public SyncMode SyncMode { get; set; }
		/// <summary>
		/// The four sync configs and the folder lists have no initializers, so they stay null until
		/// assigned.
		/// </summary>
		public NewSyncConfig CalendarSyncConfig { get; set; }
		public NewSyncConfig CategorySyncConfig { get; set; }
		public NewSyncConfig ContactSyncConfig { get; set; }
		public NewSyncConfig EmailSyncConfig { get; set; }
		public IList<OutlookFolder> CalendarSyncFolders { get; set; }
		public IList<OutlookFolder> ContactSyncFolders { get; set; }

		public IList<OutlookFolder> IncomingEmailSyncFolders { get; set; }

		public IList<OutlookFolder> OutgoingEmailSyncFolders { get; set; }
		public CategoryColor CategoryColor { get; set; }
	}

	/// <summary>
	/// StoreId and EntryId are plain strings held alongside the inherited Path and IsDefault.
	/// </summary>
	public class OutlookFolder : AccountFolder
	{
		public string StoreId { get; set; }
		public string EntryId { get; set; }
	}

	/// <summary>
	/// Unlike OutlookAccountConfig, it has no category sync config or category colour, and it lists
	/// calendars as GoogleCalendar items rather than folders.
	/// </summary>
	public class GoogleConfig
	{
		public SyncMode SyncMode { get; set; }
		public NewSyncConfig ContactSyncConfig { get; set; }
		public NewSyncConfig CalendarSyncConfig { get; set; }
		public NewSyncConfig EmailSyncConfig { get; set; }
		public IList<GoogleCalendar> Calendars { get; set; }
		/// <summary>
		/// Uses the base AccountFolder type, while the Outlook config uses the OutlookFolder
		/// subtype.
		/// </summary>
		public IList<AccountFolder> IncomingEmailSyncFolders { get; set; }
		public IList<AccountFolder> OutgoingEmailSyncFolders { get; set; }
	}
}
