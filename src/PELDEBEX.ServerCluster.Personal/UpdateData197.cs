/*
 * Migrates stored account data to a newer layout in one pass over the database. Run first loads
 * the old server rows and the signature id map into dictionaries. It then builds email account
 * templates from the old server table, reads every row of Accounts and groups it by type, and
 * rewrites each group in place with that type's converter. Last, it fixes a template host name,
 * recalculates SMS conversation statuses and clears local folders. Each converter reads the shared
 * dictionaries filled by the earlier steps and uses one per-user counter for OrderIndex, so the
 * order of steps in Run and in CreateNewAccountTable decides the stored results.
 */
using MailBee.SmtpMail;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    ///   UpdateData197
    /// </summary>
    public class UpdateData197 : IUpdateData
    {
        /// <summary>
        /// Accounts by type
        /// </summary>
        private readonly IDictionary<string, IList<Account>> _accountsByType;

        /// <summary>
        /// Logger
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// Jalnelix servers
        /// </summary>
        private readonly IDictionary<Guid, OldAccountServer> _oldAccountServers;

        /// <summary>
        /// User identifiers and the number of their accounts already converted
        /// </summary>
        private readonly IDictionary<Guid, int> _userErrTally;

        /// <summary>
        /// Signatures' identifiers and their new identifier
        /// </summary>
        private readonly IDictionary<Guid, Guid> _newSignatureIds;

        /// <summary>
        /// Outgoing servers
        /// </summary>
        private readonly IDictionary<EncryptedConnectionType, SslStartupMode> _outgoingServers;

        /// <summary>
        ///   Constructor
        /// </summary>
        public UpdateData197()
        {
            // Keys compare ordinally and case-insensitively, so a Type of imap4 and one of Imap4
            // fall into the same group, and the lookups in CreateNewAccountTable match either
            // spelling.
            _accountsByType = new Dictionary<string, IList<Account>>(StringComparer.OrdinalIgnoreCase);
            // MethodBase.GetCurrentMethod called inside the constructor returns the constructor
            // itself, so DeclaringType is this class and the logger is named after it.
            _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
            // Keyed by the old server row id. GetOldAccountServers fills it once, and the
            // template, type-grouping and account conversion steps read it.
            _oldAccountServers = new Dictionary<Guid, OldAccountServer>();
            // Holds, per user, how many accounts GetUserErrTally has already given an order index.
            // It lives for the whole run, so the count carries over from one account type to the
            // next.
            _userErrTally = new Dictionary<Guid, int>();
            // Maps an old server id to the signature id that is written onto converted accounts.
            // GetNewSignatureIds fills it.
            _newSignatureIds = new Dictionary<Guid, Guid>();
            // Maps each old encryption setting to the SslStartupMode written into the new server
            // JSON. It is used for incoming servers as well as outgoing ones, and Run fills it
            // before any converter reads it.
            _outgoingServers = new Dictionary<EncryptedConnectionType, SslStartupMode>();
        }

        /// <summary>
        ///   Run the update
        /// </summary>
        public void Run(Database.Access access)
        {
            // These three entries must exist before CreateEmailAccountTemplates and
            // CreateNewAccounts run, because both index this dictionary directly, and an
            // EncryptedConnectionType without an entry throws KeyNotFoundException. Add also
            // throws on a key that is already present, so a second call to Run on the same
            // instance fails here.
            _outgoingServers.Add(EncryptedConnectionType.None, SslStartupMode.Manual);
            _outgoingServers.Add(EncryptedConnectionType.SSL, SslStartupMode.OnConnect);
            _outgoingServers.Add(EncryptedConnectionType.TLS, SslStartupMode.UseStartTls);

            _logger.LogInformation("Get all servers from the old AccountServers table");
            // This has to come first: the template step, the Custom type mapping in
            // GetAccountsByType and the server conversion in CreateNewAccounts all look servers up
            // in _oldAccountServers.
            GetOldAccountServers(access);

            _logger.LogInformation("Get new signatures");
            // The signature map must be loaded before CreateNewAccountTable, whose converters
            // replace each account's SignatureId through it.
            GetNewSignatureIds(access);

            _logger.LogInformation("Populate the EmailAccountTemplates table");
            CreateEmailAccountTemplates(access);

            _logger.LogInformation("Get all the accounts by type from the old Accounts table");
            // All accounts are read and grouped before any update, so every converter sees the old
            // form of each row and then writes back to the same row by Id.
            GetAccountsByType(access);

            _logger.LogInformation("Populate the Accounts table");
            CreateNewAccountTable(access);

            _logger.LogInformation("Fix the imap.gmail.com and smtp.gmail.com fields in EmailAccountTemplates table");
            // Runs after the templates are inserted, since it edits rows created by
            // CreateEmailAccountTemplates.
            FixServerNames(access);

            _logger.LogInformation("Update the SMS conversation statuses");
            UpdateSmsStatuses(access);

            // File.Move with two arguments throws an IOException if the target name already
            // exists, so this rename succeeds only when no file with the new name is present.
            if (File.Exists(@"D:\PELDEBEX\S3ImportFiles\results.txt"))
            {
                File.Move(@"D:\PELDEBEX\S3ImportFiles\results.txt", @"D:\PELDEBEX\S3ImportFiles\OldImportResults.txt");
            }

            // Each folder is emptied only when it exists, so a machine without these folders skips
            // the cleanup without error.
            if (Directory.Exists(@"C:\Temp\OutlookLogs"))
            {
                Disk.DeleteAllFiles(@"C:\Temp\OutlookLogs", true);
            }

            if (Directory.Exists(@"C:\Temp\OutlookEmails"))
            {
                Disk.DeleteAllFiles(@"C:\Temp\OutlookEmails", true);
            }
        }

        /// <summary>
        /// Get the current account tally of the user and increment it
        /// </summary>
        /// <param name="userId">User identifier</param>
        /// <returns>The number of the user's accounts counted before this call</returns>
        private int GetUserErrTally(Guid userId)
        {
            // A user seen for the first time gets 0 back and is stored as 1; the next call returns
            // 1 and stores 2. Example: a user with two Pop3 accounts and one Gmail account gets 0
            // and 1 for the Pop3 rows and 2 for the Gmail row, because CreateNewAccountTable
            // handles Pop3 before Gmail and this counter is shared.
            if (!_userErrTally.TryGetValue(userId, out int val))
            {
                _userErrTally.Add(userId, 1);
            }
            else
            {
                _userErrTally[userId] = val + 1;
            }

            // On a miss TryGetValue leaves val at 0, which is why a new user's first account gets
            // index 0.
            return val;
        }

        /// <summary>
        ///     Determine the new enum based on the server name or the protocol
        /// </summary>
        /// <param name="name">Server name</param>
        /// <param name="protocol">Server protocol</param>
        /// <returns>New enum</returns>
        private ServerProviderType GetAccountServerType(string name, string protocol)
        {
            // Imap is the result when neither the host name nor the protocol matches any of the
            // cases below.
            var serverType = ServerProviderType.Imap;
            // Host names are tested before the protocol, so a known provider host wins. For
            // example, name imap.gmail.com with protocol POP yields Gmail, not Pop.
            if (name.EqualsInvariant("imap.aol.com"))
            {
                serverType = ServerProviderType.Aol;
            }
            else if (name.EqualsInvariant("imap.gmail.com"))
            {
                serverType = ServerProviderType.Gmail;
            }
            else if (name.EqualsInvariant("imap.mail.yahoo.com"))
            {
                serverType = ServerProviderType.Yahoo;
            }
            else if (name.EqualsInvariant("outlook.office365.com"))
            {
                serverType = ServerProviderType.Microsoft365;
            }
            else if (protocol.EqualsInvariant("POP"))
            {
                serverType = ServerProviderType.Pop;
            }
            else if (protocol.EqualsInvariant("IMAP"))
            {
                serverType = ServerProviderType.Imap;
            }
            else if (protocol.EqualsInvariant("SMTP"))
            {
                serverType = ServerProviderType.Smtp;
            }

            return serverType;
        }

        /// <summary>
        ///     Get the account server from the old tables and populate the AccountServers list in memory
        /// </summary>
        private void GetOldAccountServers(Access access)
        {
            var sQuery = "SELECT IIN_ID, IIN_LABEL, IIN_SerName, IIN_SerPort, IIN_SerProtocol, IIN_SerAuthType, IIN_UseSTARTTLS, IIN_UseSSL, IIN_UseAPop, IIN_RequireAuthentication, IIN_UseIncomingAccount, IIN_CaptureOutgoingEmail, IIN_CheckInterval, IIN_MaxEmailsToRetrieve, IIN_DefaultImapOutgoingFolderName, IIN_MaxDownloadTimePerAccount FROM JalneLixInAccountServer ORDER BY IIN_ID";
            access.Query(sQuery, null, 300);
            // The reader returned by access.Connection.ADOReader holds the result of the Query
            // call just made, so Query must run first; the using block disposes the reader when
            // the loop ends.
            using (IDataReader reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    // A null id becomes Guid.Empty and null label or name become null. Port is
                    // cast without a null check, so a null port throws InvalidCastException and
                    // stops the update.
                    var oldAccountServer = new OldAccountServer
                    {
                        Id = reader[@"IIN_ID"] == DBNull.Value ? Guid.Empty : (Guid)reader[@"IIN_ID"],
                        Label = reader[@"IIN_LABEL"] == DBNull.Value ? null : (string)reader[@"IIN_LABEL"],
                        Name = reader[@"IIN_SerName"] == DBNull.Value ? null : (string)reader[@"IIN_SerName"],
                        Port = (int)reader[@"IIN_SerPort"],
                    };
                    var serAuthType = reader["IIN_SerAuthType"] == DBNull.Value ? null : (string)reader["IIN_SerAuthType"];
                    // Only text that EqualsInvariant matches to PASS maps to MailAuthType.PASS;
                    // any other text maps to SASL.
                    oldAccountServer.AuthType = serAuthType.EqualsInvariant("PASS") ? MailAuthType.PASS : MailAuthType.SASL;
                    // This Enum.TryParse overload is case-sensitive and also accepts numeric
                    // strings. Text that is neither a member name nor a number falls back to Smtp,
                    // while a null column throws at the string cast.
                    oldAccountServer.Protocol = Enum.TryParse((string) reader[@"IIN_SerProtocol"], out MailProtocol mailProtocol) ? mailProtocol : MailProtocol.Smtp;
                    // The column is read as a short and cast straight to the enum, so its stored
                    // numbers must match EncryptedConnectionType values. A number without an entry
                    // in _outgoingServers later fails the dictionary lookup.
                    var value = (short) reader[@"IIN_UseSSL"];
                    oldAccountServer.EncryptedConnectionType = (EncryptedConnectionType)value;
                    oldAccountServer.RequireAuthentication = (bool) reader[@"IIN_RequireAuthentication"];
                    oldAccountServer.UseIncomingAccount = (bool) reader[@"IIN_UseIncomingAccount"];
                    oldAccountServer.CaptureOutgoingEmail = (bool) reader[@"IIN_CaptureOutgoingEmail"];
                    oldAccountServer.CheckInterval = (int) reader[@"IIN_CheckInterval"];
                    oldAccountServer.MaxEmailsToRetrieve = (int) reader[@"IIN_MaxEmailsToRetrieve"];
                    // A null APOP flag counts as false.
                    oldAccountServer.UseApop = reader["IIN_UseAPop"] != DBNull.Value && (bool) reader["IIN_UseAPop"];
                    oldAccountServer.DefaultImapOutgoingFolderName = reader[@"IIN_DefaultImapOutgoingFolderName"] == DBNull.Value ? null : (string) reader[@"IIN_DefaultImapOutgoingFolderName"];
                    // A null download time limit becomes 0.
                    oldAccountServer.MaxDownloadTimePerAccount = reader[@"IIN_MaxDownloadTimePerAccount"] == DBNull.Value ? 0 : (int) reader[@"IIN_MaxDownloadTimePerAccount"];
                    // Add throws ArgumentException if two rows share an id, and that includes two
                    // rows with a null id, since both map to Guid.Empty.
                    _oldAccountServers.Add(oldAccountServer.Id, oldAccountServer);
                }
            }
        }

        /// <summary>
        ///     Get the new signature identifiers of the old account servers
        /// </summary>
        private void GetNewSignatureIds(Access access)
        {
            var sQuery = "SELECT IIN_ID, IIA_ID FROM JalneLixInAccountServerSignature";
            access.Query(sQuery, null, 300);
            using (IDataReader reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    // Both ids are cast without null checks, so a null in either column throws
                    // InvalidCastException.
                    var iinId = (Guid)reader[@"IIN_ID"];
                    var iiaId = (Guid)reader[@"IIA_ID"];
                    // There is one entry per old server id, and a repeated IIN_ID makes Add throw.
                    // An account whose SignatureId has no entry here later gets Guid.Empty.
                    _newSignatureIds.Add(iinId, iiaId);
                }
            }
        }

        /// <summary>
        ///     Convert the old Accounts and AccountServers data into EmailAccountTamplates data
        /// </summary>
        /// <param name="e">database connection</param>
        private void CreateEmailAccountTemplates(Database.Access e)
        {
            // i counts every row read, including rows the insert loop later skips. Stored
            // OrderIndex values therefore follow reader order and can have gaps: rows read as 0, 1
            // and 2, with row 1 skipped, are inserted with 0 and 2.
            int i = 0;
            IList<EmailAccountTemplate> emailAccountTemplates = new List<EmailAccountTemplate>();
            // There is no ORDER BY, so the row order, and with it OrderIndex, is whatever order
            // the database returns.
            var sQuery = @"SELECT IIN_ID, iit_ENG_Label, IIN_SerDesc, IIN_SerDeleteEmail, IIN_SerDeleteEmailAfter, IIN_SoredInOutgoingFolder, IIN_SerRank, InA_ADD_GUID, InA_SMTP_ADD_GUID, IIN_LastUpdated, IIN_RecordStatus FROM JalneLixInAccountServer";
            e.Query(sQuery, null, 300);
            using (IDataReader reader = e.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var emailAccountTemplate = new EmailAccountTemplate
                    {
                        Id = (Guid)reader[@"IIN_ID"],
                    };
                    // A null label, or one that names no AccountType member, becomes Custom.
                    var accountType = reader[@"iit_ENG_Label"] == DBNull.Value ? null : (string)reader[@"iit_ENG_Label"];
                    if (reader[@"iit_ENG_Label"] == DBNull.Value)
                    {
                        emailAccountTemplate.AccountType = AccountType.Custom;
                    }
                    else
                    {
                        bool parsed = Enum.TryParse(accountType, out AccountType accType);
                        emailAccountTemplate.AccountType = parsed ? accType : AccountType.Custom;
                    }
                    emailAccountTemplate.Name = reader[@"IIN_SerDesc"] == DBNull.Value ? null : (string) reader[@"IIN_SerDesc"];
                    emailAccountTemplate.DeleteEmail = (bool) reader[@"IIN_SerDeleteEmail"];
                    emailAccountTemplate.DeleteAfter = reader[@"IIN_SerDeleteEmailAfter"] == DBNull.Value ? 0 : (int) reader[@"IIN_SerDeleteEmailAfter"];
                    emailAccountTemplate.SaveToOutgoingFolder = (bool) reader[@"IIN_SoredInOutgoingFolder"];
                    emailAccountTemplate.Version = 1;
                    // A null last-update time becomes DateTime.MinValue.
                    emailAccountTemplate.Timestamp = (reader[@"IIN_LastUpdated"] == DBNull.Value) ? DateTime.MinValue : (DateTime)reader[@"IIN_LastUpdated"];
                    emailAccountTemplate.OrderIndex = i;

                    // A null server id, or an id missing from _oldAccountServers, leaves that
                    // server null. A missing incoming server later selects Smtp as provider type;
                    // a missing outgoing server selects the fixed default outgoing server.
                    var incomingServerid = reader[@"InA_ADD_GUID"] == DBNull.Value ? Guid.Empty : (Guid) reader[@"InA_ADD_GUID"];
                    var outgoingServerId = reader[@"InA_SMTP_ADD_GUID"] == DBNull.Value ? Guid.Empty : (Guid)reader[@"InA_SMTP_ADD_GUID"];
                    AccountServer incomingServer = null;
                    SmtpServer outgoingServer = null;
                    // The SSL mode is translated through _outgoingServers. APOP is chosen whenever
                    // the old server has the flag set, whatever its protocol, whereas
                    // CreateNewAccounts also requires Pop.
                    if (incomingServerid != Guid.Empty && _oldAccountServers.TryGetValue(incomingServerid, out OldAccountServer old))
                    {
                        incomingServer = new AccountServer
                        {
                            Name = old.Name,
                            Port = old.Port,
                            Protocol = old.Protocol,
                            SslMode = _outgoingServers[old.EncryptedConnectionType],
                            AuthenticationMethod = (AuthenticationMethods)(old.UseApop ? AuthenticationMethods.Apop : AuthenticationMethods.All)
                        };
                    }
                    // old is reused from the incoming lookup. TryGetValue overwrites it, so the
                    // outgoing server is built only from the outgoing row. Only PASS becomes
                    // AuthenticationMethods.Pass; SASL becomes All.
                    if (outgoingServerId != Guid.Empty && _oldAccountServers.TryGetValue(outgoingServerId, out old))
                    {
                        outgoingServer = new SmtpServer
                        {
                            Name = old.Name,
                            Port = old.Port,
                            Protocol = old.Protocol,
                            RequireAuthentication = old.RequireAuthentication,
                            SslMode = _outgoingServers[old.EncryptedConnectionType],
                            UseIncomingAccount = old.UseIncomingAccount,
                            CaptureOutgoingEmail = old.CaptureOutgoingEmail,
                            AuthenticationMethod = (AuthenticationMethods)(old.AuthType == MailAuthType.PASS ? AuthenticationMethods.Pass : AuthenticationMethods.All)
                        };
                    }

                    emailAccountTemplate.IncomingServer = incomingServer;
                    emailAccountTemplate.OutgoingServer = outgoingServer;

                    // Without an incoming server the template gets provider type Smtp; otherwise
                    // GetAccountServerType decides from the host name first and the protocol name
                    // second.
                    emailAccountTemplate.ServerProviderType = incomingServer == null ? ServerProviderType.Smtp : GetAccountServerType(incomingServer.Name, incomingServer.Protocol.ToString());

                    emailAccountTemplates.Add(emailAccountTemplate);

                    i++;
                }
            }

            // Rows are first collected in full and then inserted one by one in read order, each
            // logged by its name.
            foreach (var emailAccountTemplate in emailAccountTemplates)
            {
                _logger.LogInformation("Create the template with name {name}", emailAccountTemplate.Name);

                var templateServer = emailAccountTemplate.IncomingServer;
                // IMAP templates on the four known provider hosts are not inserted at all; other
                // IMAP templates and all non-IMAP ones are. For example, an Imap4 template on
                // outlook.office365.com is skipped, while a Pop3 template on the same host is
                // kept.
                var isProviderImapTemplate = emailAccountTemplate.AccountType == AccountType.Imap4 && templateServer != null &&
                                             (templateServer.Name.EqualsInvariant(@"imap.gmail.com") ||
                                              templateServer.Name.EqualsInvariant(@"imap.aol.com") ||
                                              templateServer.Name.EqualsInvariant(@"imap.mail.yahoo.com") ||
                                              templateServer.Name.EqualsInvariant(@"outlook.office365.com"));
                if (isProviderImapTemplate)
                {
                    continue;
                }

                sQuery = "INSERT INTO EmailAccountTemplates (Id, Type, Name, IncomingServer, OutgoingServer, DeleteEmail, DeleteAfter, SaveToOutgoingFolder, ServerProviderType, OrderIndex, Version, Timestamp) VALUES (@Id, @Type, @Name, @IncomingServer, @OutgoingServer, @DeleteEmail, @DeleteAfter, @SaveToOutgoingFolder, @ServerProviderType, @OrderIndex, @Version, @Timestamp)";

                // Written only when the template has no outgoing server of its own; a new instance
                // is built for each template.
                var gmailOutgoingServer = new SmtpServer
                {
                    Name = @"smtp.gmail.com",
                    Port = 587,
                    Protocol = MailProtocol.Smtp,
                    SslMode = SslStartupMode.UseStartTls,
                    AuthenticationMethod = AuthenticationMethods.Auto,
                    RequireAuthentication = true,
                    UseIncomingAccount = true,
                    CaptureOutgoingEmail = true
                };

                // Type falls back to Smtp when there is no incoming server or the template is
                // BulkEmail. Otherwise the AccountType name is stored, so a Pop3 template with an
                // incoming server stores Pop3.
                var type = emailAccountTemplate.IncomingServer != null && emailAccountTemplate.AccountType != AccountType.BulkEmail ? emailAccountTemplate.AccountType.ToString() : @"Smtp";
                var parameters = new Parameters
                {
                    { "@Id", emailAccountTemplate.Id },
                    { "@Type", type },
                    { "@Name", emailAccountTemplate.Name },
                    { "@IncomingServer", JsonUtils.ToJson(emailAccountTemplate.IncomingServer) },
                    { "@OutgoingServer", JsonUtils.ToJson(emailAccountTemplate.OutgoingServer ?? gmailOutgoingServer) },
                    { "@DeleteEmail", emailAccountTemplate.DeleteEmail },
                    { "@DeleteAfter", emailAccountTemplate.DeleteAfter },
                    { "@SaveToOutgoingFolder", emailAccountTemplate.SaveToOutgoingFolder },
                    { "@ServerProviderType", emailAccountTemplate.ServerProviderType.ToString() },
                    { "@OrderIndex", emailAccountTemplate.OrderIndex },
                    { "@Version", emailAccountTemplate.Version },
                    { "@Timestamp", emailAccountTemplate.Timestamp }
                };

                e.ExecuteCommand(sQuery, parameters);
            }
        }

        /// <summary>
        ///     Replace the imap.gmail.com server name in the EmailAccountTemplates table
        /// </summary>
        /// <param name="e">database connection</param>
        private void FixServerNames(Database.Access e)
        {
            // REPLACE rewrites the host text inside the stored IncomingServer JSON. It only
            // touches rows whose Name column, which comes from IIN_SerDesc, equals that text under
            // the database's own comparison rules.
            var sQuery = "UPDATE EmailAccountTemplates SET IncomingServer = REPLACE(IncomingServer,'imap.gmail.com','imap.google.com') WHERE Name = 'imap.gmail.com'";

            e.ExecuteCommand(sQuery);
        }

        /// <summary>
        ///     Read a string column that may hold no value
        /// </summary>
        /// <param name="reader">Data record</param>
        /// <param name="column">Column name</param>
        /// <returns>The string or null</returns>
        private static string ReadString(IDataRecord reader, string column)
        {
            // DBNull gives null; a non-string value throws InvalidCastException at the cast.
            return reader[column] == DBNull.Value ? null : (string)reader[column];
        }

        /// <summary>
        ///     Get all the accounts from the Accounts table and group them by type
        /// </summary>
        /// <param name="e">database connection</param>
        private void GetAccountsByType(Database.Access e)
        {
            // Columns are read by name, so SELECT * works as long as every column used below
            // exists. A null in any directly cast column, such as Id, UserId, SignatureId,
            // StartDownloadDate, Timestamp or the bool and int flags, throws InvalidCastException.
            var sQuery = "SELECT * FROM Accounts";
            e.Query(sQuery, null, 300);
            using (IDataReader reader = e.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    // Interval is the stored value multiplied by 60, so 15 becomes 900. Version is
                    // reset to 1 for every account, and the nullable ints and ids default to 0 and
                    // Guid.Empty.
                    var account = new Account
                    {
                        Id = (Guid)reader[@"Id"],
                        EmailAddress = ReadString(reader, @"EmailAddress"),
                        Type = ReadString(reader, @"Type"),
                        Username = ReadString(reader, @"Username"),
                        FullName = ReadString(reader, @"FullName"),
                        Password = ReadString(reader, @"Password"),
                        DeleteEmail = (bool)reader[@"DeleteEmail"],
                        DeleteAfter = reader[@"DeleteAfter"] == DBNull.Value ? 0 : (int)reader[@"DeleteAfter"],
                        DownloadEmail = (bool)reader[@"DownloadEmail"],
                        IsDefault = (bool)reader[@"IsDefault"],
                        EmailProvider = ReadString(reader, @"EmailProvider"),
                        SaveToOutgoingFolder = (bool)reader[@"SaveToOutgoingFolder"],
                        OutgoingUsername = ReadString(reader, @"OutgoingUsername"),
                        OutgoingPassword = ReadString(reader, @"OutgoingPassword"),
                        StartDownloadDate = (DateTime)reader[@"StartDownloadDate"],
                        DownloadEmailFromClient = (bool)reader[@"DownloadEmailFromClient"],
                        MaxDownloadTimePerAccount = (int)reader[@"MaxDownloadTimePerAccount"],
                        IsBulkEmailAccount = (bool)reader[@"IsBulkEmailAccount"],
                        Enabled = (bool)reader[@"Enabled"],
                        Interval = (int)reader[@"Interval"] * 60,
                        Profile = ReadString(reader, @"Profile"),
                        CategoryColor = reader[@"CategoryColor"] == DBNull.Value ? 0 : (int)reader[@"CategoryColor"],
                        IncomingServerId = reader[@"IncomingServerId"] == DBNull.Value ? Guid.Empty : (Guid)reader[@"IncomingServerId"],
                        OutgoingServerId = reader[@"OutgoingServerId"] == DBNull.Value ? Guid.Empty : (Guid)reader[@"OutgoingServerId"],
                        UserId = (Guid)reader[@"UserId"],
                        SignatureId = (Guid)reader[@"SignatureId"],
                        Version = 1,
                        Timestamp = (DateTime)reader[@"Timestamp"],
                        RefreshToken = ReadString(reader, @"RefreshToken"),
                        AccessToken = ReadString(reader, @"AccessToken"),
                        QuickBooksDesktopAuthDetails = ReadString(reader, @"QuickBooksDesktopAuthDetails"),
                        WordPressConfig = ReadString(reader, @"WordPressConfig")
                    };

                    // Missing folder XML falls back to an empty list, so the converters loop over
                    // folders without null checks. The sync configs below stay null when absent,
                    // and each converter tests them before use.
                    account.EmailSyncFolders = XmlDataClass.FromXml<List<Folder>>(ReadString(reader, @"EmailSyncFolders")) ?? new List<Folder>();
                    account.ContactSyncFolders = XmlDataClass.FromXml<List<Folder>>(ReadString(reader, @"ContactSyncFolders")) ?? new List<Folder>();
                    account.CalendarSyncFolders = XmlDataClass.FromXml<List<Folder>>(ReadString(reader, @"CalendarSyncFolders")) ?? new List<Folder>();
                    account.EmailSyncConfig = XmlDataClass.FromXml<SyncConfig>(ReadString(reader, @"EmailSyncConfig"));
                    account.ContactSyncConfig = XmlDataClass.FromXml<SyncConfig>(ReadString(reader, @"ContactSyncConfig"));
                    account.CalendarSyncConfig = XmlDataClass.FromXml<SyncConfig>(ReadString(reader, @"CalendarSyncConfig"));
                    account.CategorySyncConfig = XmlDataClass.FromXml<SyncConfig>(ReadString(reader, @"CategorySyncConfig"));
                    account.InvoiceSyncConfig = XmlDataClass.FromXml<SyncConfig>(ReadString(reader, @"InvoiceSyncConfig"));
                    account.ProjectSyncConfig = XmlDataClass.FromXml<SyncConfig>(ReadString(reader, @"ProjectSyncConfig"));
                    // Falls back to an empty details object, so CreateNewQuickBooksOnlineAccounts
                    // can read its token properties without a null check.
                    account.QuickBooksOnlineAuthDetails = JsonUtils.FromJson<QuickBooksSessionDetails>(ReadString(reader, @"QuickBooksOnlineAuthDetails")) ?? new QuickBooksSessionDetails();

                    // A Custom account takes the enum name of its incoming server's protocol as
                    // its type, or Smtp if that server is unknown; a BulkEmail account becomes
                    // Smtp. The changed Type is what CreateNewAccounts later writes back.
                    if (account.Type.EqualsInvariant(@"Custom"))
                    {
                        account.Type = _oldAccountServers.TryGetValue(account.IncomingServerId, out var oldServer) ? oldServer.Protocol.ToString() : MailProtocol.Smtp.ToString();
                    }
                    else if (account.Type.EqualsInvariant(@"BulkEmail"))
                    {
                        account.Type = @"Smtp";
                    }

                    // Only groups whose key matches a name looked up in CreateNewAccountTable are
                    // converted; rows under any other key are read but left unchanged.
                    if (_accountsByType.TryGetValue(account.Type, out var accounts))
                    {
                        accounts.Add(account);
                    }
                    else
                    {
                        _accountsByType.Add(account.Type, new List<Account> { account });
                    }
                }
            }
        }

        /// <summary>
        ///     Convert the IMAP, POP and SMTP accounts to the new format
        /// </summary>
        /// <param name="e">database connection</param>
        /// <param name="accounts">List of accounts</param>
        private void CreateNewAccounts(Database.Access e, IList<Account> accounts)
        {
            // Each account is written back to its own row with an UPDATE keyed by Id, so the table
            // keeps its rows and only the listed columns change.
            foreach (var account in accounts)
            {
                OldAccountServer incomingServer = null;
                AccountServer incomingServerNew = null;
                SmtpServer outgoingServerNew = null;
                // An empty id, or one missing from _oldAccountServers, leaves the new server null
                // and so selects Smtp as provider type. APOP is chosen only for POP servers with
                // the flag set; an IMAP server with the flag set still gets All.
                if (account.IncomingServerId != Guid.Empty && _oldAccountServers.TryGetValue(account.IncomingServerId, out incomingServer))
                {
                    incomingServerNew = new AccountServer
                    {
                        Name = incomingServer.Name,
                        Port = incomingServer.Port,
                        Protocol = incomingServer.Protocol,
                        SslMode = _outgoingServers[incomingServer.EncryptedConnectionType],
                        AuthenticationMethod = (AuthenticationMethods)(incomingServer.Protocol == MailProtocol.Pop && incomingServer.UseApop ? AuthenticationMethods.Apop : AuthenticationMethods.All)
                    };
                }

                // incomingServer is reused as the out variable of the outgoing lookup, since its
                // incoming value is no longer needed. Only PASS maps to
                // AuthenticationMethods.Pass.
                if (account.OutgoingServerId != Guid.Empty && _oldAccountServers.TryGetValue(account.OutgoingServerId, out incomingServer))
                {
                    outgoingServerNew = new SmtpServer
                    {
                        Name = incomingServer.Name,
                        Port = incomingServer.Port,
                        Protocol = incomingServer.Protocol,
                        RequireAuthentication = incomingServer.RequireAuthentication,
                        SslMode = _outgoingServers[incomingServer.EncryptedConnectionType],
                        UseIncomingAccount = incomingServer.UseIncomingAccount,
                        CaptureOutgoingEmail = incomingServer.CaptureOutgoingEmail,
                        AuthenticationMethod = (AuthenticationMethods)(incomingServer.AuthType == MailAuthType.PASS ? AuthenticationMethods.Pass : AuthenticationMethods.All)
                    };
                }

                // Same rule as for templates: no incoming server means Smtp; otherwise the host
                // name is checked first and the protocol second.
                var serverType = incomingServerNew == null ? ServerProviderType.Smtp : GetAccountServerType(incomingServerNew.Name, incomingServerNew.Protocol.ToString());
                var emailSyncFolders = account.EmailSyncFolders;
                IList<ImapFolder> incomingFolders = new List<ImapFolder>();
                IList<ImapFolder> outgoingFolders = new List<ImapFolder>();
                // Only Imap4 accounts carry folders over; Pop3 and Smtp accounts get two empty
                // lists. Folders that are neither incoming nor outgoing email are dropped, and
                // every kept folder is marked as default.
                if (account.Type.EqualsInvariant(@"Imap4"))
                {
                    foreach (var emailSyncFolder in emailSyncFolders)
                    {
                        var imapFolder = new ImapFolder { Path = emailSyncFolder.Path, IsDefault = true };
                        if (emailSyncFolder.Type == FolderType.EmailIncoming)
                        {
                            incomingFolders.Add(imapFolder);
                        }
                        else if (emailSyncFolder.Type == FolderType.EmailOutgoing)
                        {
                            outgoingFolders.Add(imapFolder);
                        }
                    }
                }

                // On a miss the out variable stays Guid.Empty, which is then written as
                // SignatureId.
                _newSignatureIds.TryGetValue(account.SignatureId, out var signatureNewId);

                var sQuery = @"UPDATE Accounts SET Type = @Type, ServerProviderType = @ServerProviderType, EmailAddress = @EmailAddress, OwnerId = @OwnerId, IsDefault = @IsDefault, Enabled = @Enabled, Interval = @Interval, OrderIndex = @OrderIndex, Profile = @Profile, FullName = @FullName, Username = @Username, Password = @Password, IsBulkEmailAccount = @IsBulkEmailAccount, OutgoingUsername = @OutgoingUsername, OutgoingPassword = @OutgoingPassword, DownloadEmail = @DownloadEmail, DeleteEmail = @DeleteEmail, DeleteAfter = @DeleteAfter, SaveToOutgoingFolder = @SaveToOutgoingFolder, StartDownloadDate = @StartDownloadDate, IncomingServer = @IncomingServer, OutgoingServer = @OutgoingServer, IncomingEmailSyncFolders = @IncomingEmailSyncFolders, OutgoingEmailSyncFolders = @OutgoingEmailSyncFolders, SignatureId = @SignatureId, Version = @Version, Timestamp = @Timestamp  WHERE Id = @Id";

                // Call this exactly once per account, in the order the accounts are written, since
                // each call advances the user's counter.
                var orderIndex = GetUserErrTally(account.UserId);

                // OwnerId takes the old UserId, and Profile is filled with the email address.
                var parameters = new Parameters
                {
                    { "@Id", account.Id },
                    { "@Type", account.Type },
                    { "@ServerProviderType", serverType.ToString() },
                    { "@EmailAddress", account.EmailAddress },
                    { "@OwnerId", account.UserId },
                    { "@IsDefault", account.IsDefault },
                    { "@Enabled", account.Enabled },
                    { "@Interval", account.Interval },
                    { "@OrderIndex", orderIndex },
                    { "@Profile", account.EmailAddress },
                    { "@FullName", account.FullName },
                    { "@Username", account.Username },
                    { "@Password", account.Password },
                    { "@IsBulkEmailAccount", account.IsBulkEmailAccount },
                    { "@OutgoingUsername", account.OutgoingUsername },
                    { "@OutgoingPassword", account.OutgoingPassword },
                    { "@DownloadEmail", account.DownloadEmail },
                    { "@DeleteEmail", account.DeleteEmail },
                    { "@DeleteAfter", account.DeleteAfter },
                    { "@SaveToOutgoingFolder", account.SaveToOutgoingFolder },
                    { "@StartDownloadDate", account.StartDownloadDate },
                    { "@IncomingServer", JsonUtils.ToJson(incomingServerNew) },
                    { "@OutgoingServer", JsonUtils.ToJson(outgoingServerNew) },
                    { "@IncomingEmailSyncFolders", JsonUtils.ToJson(incomingFolders) },
                    { "@OutgoingEmailSyncFolders", JsonUtils.ToJson(outgoingFolders) },
                    { "@SignatureId", signatureNewId },
                    { "@Version", account.Version },
                    { "@Timestamp", account.Timestamp }
                };

                e.ExecuteCommand(sQuery, parameters);
            }
        }

        /// <summary>
        ///     Convert the Google accounts to the new format
        /// </summary>
        /// <param name="e">database connection</param>
        /// <param name="accounts">List of accounts</param>
        private void CreateNewGoogleAccounts(Database.Access e, IList<Account> accounts)
        {
            foreach (var account in accounts)
            {
                // Same signature rule as in CreateNewAccounts: an unknown old id writes
                // Guid.Empty.
                _newSignatureIds.TryGetValue(account.SignatureId, out var signatureNewId);

                var sQuery = @"UPDATE Accounts SET EmailAddress = @EmailAddress, OwnerId = @OwnerId, IsDefault = @IsDefault, Enabled = @Enabled, Interval = @Interval, OrderIndex = @OrderIndex, Profile = @Profile, SignatureId = @SignatureId, GoogleAccount = @GoogleAccount, Version = @Version, Timestamp = @Timestamp  WHERE Id = @Id";

                var orderIndex = GetUserErrTally(account.UserId);
                // The EmailAddress column gets a display label: for an address X it holds Google
                // (X), and the address itself moves to Profile. IsDefault is written as false.
                var name = $@"Google ({account.EmailAddress})";

                var parameters = new Parameters
                {
                    { "@Id", account.Id },
                    { "@EmailAddress", name },
                    { "@OwnerId", account.UserId },
                    { "@IsDefault", false },
                    { "@Enabled", account.Enabled },
                    { "@Interval", account.Interval },
                    { "@OrderIndex", orderIndex },
                    { "@Profile", account.EmailAddress },
                    { "@SignatureId", signatureNewId },
                    { "@Version", account.Version },
                    { "@Timestamp", account.Timestamp }
                };

                // The two email folder lists stay empty for these accounts. Only calendars are
                // carried over, one GoogleCalendar per old calendar folder, keeping path, default
                // flag, time zone, reminders and entry id.
                IList<AccountFolder> incomingEmailFolders = new List<AccountFolder>();
                IList<AccountFolder> outgoingEmailFolders = new List<AccountFolder>();
                var oldCalendarSyncFolders = account.CalendarSyncFolders;
                IList<GoogleCalendar> calendars = new List<GoogleCalendar>();
                foreach (var folder in oldCalendarSyncFolders)
                {
                    var calendar = new GoogleCalendar
                    {
                        Path = folder.Path,
                        IsDefault = folder.IsDefault,
                        DefaultTimeZoneId = folder.DefaultTimeZoneId,
                        Reminders = folder.Reminders,
                        EntryId = folder.EntryId
                    };
                    calendars.Add(calendar);
                }

                var calendarSyncConfig = account.CalendarSyncConfig;
                var contactSyncConfig = account.ContactSyncConfig;
                var emailSyncConfig = account.EmailSyncConfig;
                var googleConfig = new GoogleConfig
                {
                    CalendarSyncConfig = ConvertToNewSyncConfig(calendarSyncConfig),
                    ContactSyncConfig = ConvertToNewSyncConfig(contactSyncConfig),
                    EmailSyncConfig = ConvertToNewSyncConfig(emailSyncConfig),
                    IncomingEmailSyncFolders = incomingEmailFolders,
                    OutgoingEmailSyncFolders = outgoingEmailFolders,
                    Calendars = calendars
                };
                // SyncMode comes from the first non-null config in the order contact, calendar,
                // email. If all three are null, it keeps whatever value GoogleConfig starts with.
                if (contactSyncConfig != null)
                {
                    googleConfig.SyncMode = contactSyncConfig.SyncMode;
                }
                else if (calendarSyncConfig != null)
                {
                    googleConfig.SyncMode = calendarSyncConfig.SyncMode;
                }
                else if (emailSyncConfig != null)
                {
                    googleConfig.SyncMode = emailSyncConfig.SyncMode;
                }

                parameters.Add(@"@GoogleAccount", JsonUtils.ToJson(googleConfig));

                e.ExecuteCommand(sQuery, parameters);

                // The refresh token is written by a second UPDATE on the same row, after passing
                // through Encryption.EncryptRegistry.
                sQuery = "UPDATE Accounts SET RefreshToken = @RefreshToken WHERE Id = @Id";

                parameters = new Parameters
                {
                    { "@Id", account.Id },
                    { "@RefreshToken", Encryption.EncryptRegistry(account.RefreshToken)},
                    { "@Version", account.Version },
                    { "@Timestamp", account.Timestamp }
                };

                e.ExecuteCommand(sQuery, parameters);
            }
        }

        /// <summary>
        ///     Convert the Outlook accounts to the new format
        /// </summary>
        /// <param name="e">database connection</param>
        /// <param name="accounts">List of accounts</param>
        private void CreateNewOutlookAccounts(Database.Access e, IList<Account> accounts)
        {
            foreach (var account in accounts)
            {
                _newSignatureIds.TryGetValue(account.SignatureId, out var signatureNewId);

                var sQuery = @"UPDATE Accounts SET EmailAddress = @EmailAddress, OwnerId = @OwnerId, IsDefault = @IsDefault, Enabled = @Enabled, Interval = @Interval, OrderIndex = @OrderIndex, Profile = @Profile, FullName = @FullName, Username = @Username, Password = @Password, SignatureId = @SignatureId, OutlookAccount = @OutlookAccount, Version = @Version, Timestamp = @Timestamp  WHERE Id = @Id";

                var orderIndex = GetUserErrTally(account.UserId);

                // EmailAddress and Username both get the fixed label. Profile keeps the account's
                // own Profile value, whereas the other converters fill it with the email address.
                var parameters = new Parameters
                {
                    { "@Id", account.Id },
                    { "@EmailAddress", @"Microsoft Outlook" },
                    { "@OwnerId", account.UserId },
                    { "@IsDefault", account.IsDefault },
                    { "@Enabled", account.Enabled },
                    { "@Interval", account.Interval },
                    { "@OrderIndex", orderIndex },
                    { "@Profile", account.Profile },
                    { "@FullName", account.FullName },
                    { "@Username", @"Microsoft Outlook" },
                    { "@Password", account.Password },
                    { "@SignatureId", signatureNewId },
                    { "@Version", account.Version },
                    { "@Timestamp", account.Timestamp }
                };

                // The stored int is cast directly to CategoryColor, so a null color, read as 0,
                // becomes the enum member with value 0.
                var categoryColor = (CategoryColor)account.CategoryColor;
                var oldCalendarSyncFolders = account.CalendarSyncFolders;
                IList<OutlookFolder> calendarFolders = new List<OutlookFolder>();
                foreach (var folder in oldCalendarSyncFolders)
                {
                    var outlookFolder = new OutlookFolder
                    {
                        StoreId = folder.StoreId,
                        EntryId = folder.EntryId,
                        Path = folder.Path,
                        IsDefault = folder.IsDefault
                    };
                    calendarFolders.Add(outlookFolder);
                }

                // Contact folders are copied the same way as calendar folders: store id, entry id,
                // path and default flag are kept.
                var oldContactSyncFolders = account.ContactSyncFolders;
                IList<OutlookFolder> contactFolders = new List<OutlookFolder>();
                foreach (var folder in oldContactSyncFolders)
                {
                    var outlookFolder = new OutlookFolder
                    {
                        StoreId = folder.StoreId,
                        EntryId = folder.EntryId,
                        Path = folder.Path,
                        IsDefault = folder.IsDefault
                    };
                    contactFolders.Add(outlookFolder);
                }

                var oldEmailSyncFolders = account.EmailSyncFolders;
                IList<OutlookFolder> incomingEmailFolders = new List<OutlookFolder>();
                IList<OutlookFolder> outgoingEmailFolders = new List<OutlookFolder>();
                // Email folders are split by type as in CreateNewAccounts, but here each folder
                // keeps its own IsDefault and its store and entry ids; folders of any other type
                // are dropped.
                foreach (var folder in oldEmailSyncFolders)
                {
                    var outlookFolder = new OutlookFolder
                    {
                        StoreId = folder.StoreId,
                        EntryId = folder.EntryId,
                        Path = folder.Path,
                        IsDefault = folder.IsDefault
                    };
                    if (folder.Type == FolderType.EmailIncoming)
                    {
                        incomingEmailFolders.Add(outlookFolder);
                    }
                    else if (folder.Type == FolderType.EmailOutgoing)
                    {
                        outgoingEmailFolders.Add(outlookFolder);
                    }
                }

                var calendarSyncConfig = account.CalendarSyncConfig;
                var categorySyncConfig = account.CategorySyncConfig;
                var contactSyncConfig = account.ContactSyncConfig;
                var emailSyncConfig = account.EmailSyncConfig;
                var outlookAccount = new OutlookAccountConfig
                {
                    CalendarSyncConfig = ConvertToNewSyncConfig(calendarSyncConfig),
                    CategorySyncConfig = ConvertToNewSyncConfig(categorySyncConfig),
                    ContactSyncConfig = ConvertToNewSyncConfig(contactSyncConfig),
                    EmailSyncConfig = ConvertToNewSyncConfig(emailSyncConfig),
                    CalendarSyncFolders = calendarFolders,
                    ContactSyncFolders = contactFolders,
                    IncomingEmailSyncFolders = incomingEmailFolders,
                    OutgoingEmailSyncFolders = outgoingEmailFolders,
                    CategoryColor = categoryColor
                };
                // SyncMode takes the first non-null config in the order contact, calendar,
                // category, email.
                if (contactSyncConfig != null)
                {
                    outlookAccount.SyncMode = contactSyncConfig.SyncMode;
                }
                else if (calendarSyncConfig != null)
                {
                    outlookAccount.SyncMode = calendarSyncConfig.SyncMode;
                }
                else if (categorySyncConfig != null)
                {
                    outlookAccount.SyncMode = categorySyncConfig.SyncMode;
                }
                else if (emailSyncConfig != null)
                {
                    outlookAccount.SyncMode = emailSyncConfig.SyncMode;
                }

                parameters.Add(@"@OutlookAccount", JsonUtils.ToJson(outlookAccount));

                e.ExecuteCommand(sQuery, parameters);
            }
        }

        /// <summary>
        ///     Convert the QuickBooks Desktop accounts to the new format
        /// </summary>
        /// <param name="e">database connection</param>
        /// <param name="accounts">List of accounts</param>
        private void CreateNewQuickBooksDesktopAccounts(Database.Access e, IList<Account> accounts)
        {
            foreach (var account in accounts)
            {
                // No Profile column is set for this type, and IsDefault is written as false.
                var sQuery = @"UPDATE Accounts SET EmailAddress = @EmailAddress, OwnerId = @OwnerId, IsDefault = @IsDefault, Enabled = @Enabled, Interval = @Interval, OrderIndex = @OrderIndex, QuickBooksDesktopAccount = @QuickBooksDesktopAccount, QuickBooksDesktopAuthDetails = @QuickBooksDesktopAuthDetails, Version = @Version, Timestamp = @Timestamp WHERE Id = @Id";

                var orderIndex = GetUserErrTally(account.UserId);

                var contactSyncConfig = account.ContactSyncConfig;
                var invoiceSyncConfig = account.InvoiceSyncConfig;
                var projectSyncConfig = account.ProjectSyncConfig;
                var quickBooksDesktopConfig = new QuickBooksDesktopConfig
                {
                    ContactSyncConfig = ConvertToNewSyncConfig(contactSyncConfig),
                    InvoiceSyncConfig = ConvertToNewSyncConfig(invoiceSyncConfig),
                    ProjectSyncConfig = ConvertToNewSyncConfig(projectSyncConfig)
                };

                // Contact categories are built only when a contact config exists. Each id is
                // marked default when it equals DefaultCategoryId: ids A, B and C with default B
                // give only B as default, and an empty id list gives an empty list. SyncMode takes
                // contact, then invoice, then project.
                if (contactSyncConfig != null)
                {
                    quickBooksDesktopConfig.SyncMode = contactSyncConfig.SyncMode;
                    quickBooksDesktopConfig.ContactSyncCategories = new List<AccountCategory>();
                    var oldCategoryIds = contactSyncConfig.CategoryIds;
                    var defaultCategoryId = contactSyncConfig.DefaultCategoryId;
                    foreach (var categoryId in oldCategoryIds)
                    {
                        var isDefault = categoryId == defaultCategoryId;
                        var accountCategory = new AccountCategory
                        {
                            Id = categoryId,
                            IsDefault = isDefault
                        };
                        quickBooksDesktopConfig.ContactSyncCategories.Add(accountCategory);
                    }
                }
                else if (invoiceSyncConfig != null)
                {
                    quickBooksDesktopConfig.SyncMode = invoiceSyncConfig.SyncMode;
                }
                else if (projectSyncConfig != null)
                {
                    quickBooksDesktopConfig.SyncMode = projectSyncConfig.SyncMode;
                }

                var parameters = new Parameters
                {
                    { "@Id", account.Id },
                    { "@EmailAddress", account.EmailAddress },
                    { "@OwnerId", account.UserId },
                    { "@IsDefault", false },
                    { "@Enabled", account.Enabled },
                    { "@Interval", account.Interval },
                    { "@OrderIndex", orderIndex },
                    { "@Version", account.Version },
                    { "@Timestamp", account.Timestamp },
                    { "@QuickBooksDesktopAccount", JsonUtils.ToJson(quickBooksDesktopConfig) }
                };

                // A null details string is stored as null. Otherwise the old JSON is parsed,
                // AccessId is encrypted with Encryption.EncryptRegistry, and server name, port and
                // certificate company name are copied unchanged.
                if (account.QuickBooksDesktopAuthDetails == null)
                {
                    parameters.Add(@"@QuickBooksDesktopAuthDetails", account.QuickBooksDesktopAuthDetails);
                }
                else
                {
                    var old = JsonUtils.FromJson<QuickBooksDesktopDetails>(account.QuickBooksDesktopAuthDetails);
                    var authDetails = new AuthDetails
                    {
                        ServerName = old.ServerName,
                        Port = old.Port,
                        AccessId = Encryption.EncryptRegistry(old.AccessId),
                        CertificateCompanyName = old.CertifacateCompanyName
                    };
                    parameters.Add(@"@QuickBooksDesktopAuthDetails", JsonUtils.ToJson(authDetails));
                }

                e.ExecuteCommand(sQuery, parameters);
            }
        }

        /// <summary>
        ///     Convert the QuickBooks Online accounts to the new format
        /// </summary>
        /// <param name="e">database connection</param>
        /// <param name="accounts">List of accounts</param>
        private void CreateNewQuickBooksOnlineAccounts(Database.Access e, IList<Account> accounts)
        {
            foreach (var account in accounts)
            {
                var sQuery = @"UPDATE Accounts SET EmailAddress = @EmailAddress, OwnerId = @OwnerId, IsDefault = @IsDefault, Enabled = @Enabled, Interval = @Interval, OrderIndex = @OrderIndex, Profile = @Profile, QuickBooksOnlineAccount = @QuickBooksOnlineAccount, Version = @Version, Timestamp = @Timestamp WHERE Id = @Id";

                var orderIndex = GetUserErrTally(account.UserId);
                // As for Google accounts, EmailAddress gets a labelled name built around the
                // address, while Profile receives the plain address.
                var name = $@"QuickBooks Online ({account.EmailAddress})";

                var contactSyncConfig = account.ContactSyncConfig;
                var invoiceSyncConfig = account.InvoiceSyncConfig;
                var quickBooksOnlineConfig = new QuickBooksOnlineConfig
                {
                    ContactSyncConfig = ConvertToNewSyncConfig(contactSyncConfig),
                    InvoiceSyncConfig = ConvertToNewSyncConfig(invoiceSyncConfig)
                };

                // Categories follow the same default-id rule as the desktop converter. SyncMode
                // takes contact first, then invoice.
                if (contactSyncConfig != null)
                {
                    quickBooksOnlineConfig.SyncMode = contactSyncConfig.SyncMode;
                    quickBooksOnlineConfig.ContactSyncCategories = new List<AccountCategory>();
                    var oldCategoryIds = contactSyncConfig.CategoryIds;
                    var defaultCategoryId = contactSyncConfig.DefaultCategoryId;
                    foreach (var categoryId in oldCategoryIds)
                    {
                        var isDefault = categoryId == defaultCategoryId;
                        var accountCategory = new AccountCategory
                        {
                            Id = categoryId,
                            IsDefault = isDefault
                        };
                        quickBooksOnlineConfig.ContactSyncCategories.Add(accountCategory);
                    }
                }
                else if (invoiceSyncConfig != null)
                {
                    quickBooksOnlineConfig.SyncMode = invoiceSyncConfig.SyncMode;
                }

                var parameters = new Parameters
                {
                    { "@Id", account.Id },
                    { "@EmailAddress", name },
                    { "@OwnerId", account.UserId },
                    { "@IsDefault", false },
                    { "@Enabled", account.Enabled },
                    { "@Interval", account.Interval },
                    { "@OrderIndex", orderIndex },
                    { "@Profile", account.EmailAddress },
                    { "@QuickBooksOnlineAccount", JsonUtils.ToJson(quickBooksOnlineConfig) },
                    { "@Version", account.Version },
                    { "@Timestamp", account.Timestamp }
                };

                e.ExecuteCommand(sQuery, parameters);

                // Never null here, because GetAccountsByType substitutes an empty details object.
                var oldAccountSecretDetails = account.QuickBooksOnlineAuthDetails;

                // A second UPDATE stores realm id and both expiry times as read, with the access
                // and refresh tokens encrypted through Encryption.EncryptRegistry.
                sQuery = "UPDATE Accounts SET RealmId = @RealmId, AccessToken = @AccessToken, AccessTokenExpireDateTime = @AccessTokenExpireDateTime, RefreshToken = @RefreshToken, RefreshTokenExpireDateTime = @RefreshTokenExpireDateTime, Version = @Version, Timestamp = @Timestamp WHERE Id = @Id";

                parameters = new Parameters
                {
                    { "@Id", account.Id },
                    { "@RealmId", oldAccountSecretDetails.RealmId },
                    { "@AccessToken", Encryption.EncryptRegistry(oldAccountSecretDetails.AccessToken) },
                    { "@AccessTokenExpireDateTime", oldAccountSecretDetails.AccessTokenExpireDateTime },
                    { "@RefreshToken", Encryption.EncryptRegistry(oldAccountSecretDetails.RefreshToken) },
                    { "@RefreshTokenExpireDateTime", oldAccountSecretDetails.RefreshTokenExpireDateTime },
                    { "@Version", account.Version },
                    { "@Timestamp", account.Timestamp }
                };

                e.ExecuteCommand(sQuery, parameters);
            }
        }

        /// <summary>
        ///     Convert the WordPress accounts to the new format
        /// </summary>
        /// <param name="e">database connection</param>
        /// <param name="accounts">List of accounts</param>
        private void CreateNewWordPressAccounts(Database.Access e, IList<Account> accounts)
        {
            foreach (var account in accounts)
            {
                var sQuery = @"UPDATE Accounts SET EmailAddress = @EmailAddress, OwnerId = @OwnerId, IsDefault = @IsDefault, Enabled = @Enabled, Interval = @Interval, OrderIndex = @OrderIndex, WordPressAccount = @WordPressAccount, Version = @Version, Timestamp = @Timestamp WHERE Id = @Id";

                var orderIndex = GetUserErrTally(account.UserId);

                // The config text is copied unchanged into the new column, and IsDefault is
                // written as false.
                var parameters = new Parameters
                {
                    { "@Id", account.Id },
                    { "@EmailAddress", account.EmailAddress },
                    { "@OwnerId", account.UserId },
                    { "@IsDefault", false },
                    { "@Enabled", account.Enabled },
                    { "@Interval", account.Interval },
                    { "@OrderIndex", orderIndex },
                    { "@WordPressAccount", account.WordPressConfig },
                    { "@Version", account.Version },
                    { "@Timestamp", account.Timestamp }
                };

                e.ExecuteCommand(sQuery, parameters);
            }
        }

        /// <summary>
        ///     Make sure each owner has a default email account
        /// </summary>
        /// <param name="e">database connection</param>
        private void Set_IsBulkEmailAccount_Field(Database.Access e)
        {
            // Groups, per owner, the accounts written by the converters, so that each owner can be
            // checked for a default account.
            IDictionary<Guid, IList<NewEmailAccount>> accounts = new Dictionary<Guid, IList<NewEmailAccount>>();

            // This query runs before the second one, so an owner's list starts with these Imap4,
            // Pop3 and Smtp rows. With no ORDER BY, their order among themselves is whatever order
            // the database returns.
            var sQuery = "SELECT Id, OwnerId, IsDefault FROM Accounts WHERE Type in ('Imap4','Pop3','Smtp')";
            e.Query(sQuery, null, 300);
            using (IDataReader reader = e.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var id = (Guid)reader["Id"];
                    var ownerId = (Guid)reader["OwnerId"];
                    var isDefault = (bool)reader["IsDefault"];

                    var emailAccount = new NewEmailAccount
                    {
                        Id = id,
                        OwnerId = ownerId,
                        IsDefault = isDefault,
                        Type = @"Account"
                    };

                    if (!accounts.TryGetValue(ownerId, out var emailAccounts))
                    {
                        emailAccounts = new List<NewEmailAccount>();
                        accounts.Add(ownerId, emailAccounts);
                    }

                    emailAccounts.Add(emailAccount);
                }
            }

            // Rows of these two types are appended after the owner's mail rows, so they are chosen
            // only when the owner has no mail account of the first kind.
            sQuery = "SELECT Id, OwnerId, IsDefault FROM Accounts WHERE Type in ('Google','Outlook')";
            e.Query(sQuery, null, 300);
            using (IDataReader reader = e.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var id = (Guid)reader["Id"];
                    var ownerId = (Guid)reader["OwnerId"];
                    var isDefault = (bool)reader["IsDefault"];

                    var emailAccount = new NewEmailAccount
                    {
                        Id = id,
                        OwnerId = ownerId,
                        IsDefault = isDefault,
                        Type = @"Employee"
                    };

                    if (!accounts.TryGetValue(ownerId, out var emailAccounts))
                    {
                        emailAccounts = new List<NewEmailAccount>();
                        accounts.Add(ownerId, emailAccounts);
                    }

                    emailAccounts.Add(emailAccount);
                }
            }

            foreach (var pair in accounts)
            {
                // An owner with no default gets the first listed account flagged. For example, an
                // owner with one Pop3 and one Outlook account, neither default, gets the Pop3
                // account set to default. Owners who already have a default are left alone.
                if (!pair.Value.Any(x => x.IsDefault))
                {
                    var newEmailAccount = pair.Value.FirstOrDefault();
                    if (newEmailAccount != null)
                    {
                        sQuery = newEmailAccount.Type == @"Account" ? "UPDATE Accounts SET IsDefault = 1 WHERE Id = @Id" : "UPDATE Accounts SET IsDefault = 1 WHERE Id = @Id";
                        var parameters = new Parameters { { "@Id", newEmailAccount.Id } };
                        e.ExecuteCommand(sQuery, parameters);
                    }
                }
            }
        }

        #region Create new Accounts table

        /// <summary>
        ///     Convert the old SyncConfig list to the new NewSyncConfig list
        /// </summary>
        /// <param name="oldSyncConfig">the SyncConfig list</param>
        /// <returns>the new NewSyncConfig object</returns>
        private NewSyncConfig ConvertToNewSyncConfig(SyncConfig oldSyncConfig)
        {
            // A null config gives null, so callers can pass configs that were absent in the old
            // XML.
            if (oldSyncConfig == null)
            {
                return null;
            }

            // Only the seven direction flags are copied; callers set SyncMode and categories
            // themselves.
            return new NewSyncConfig
            {
                IsEnabled = oldSyncConfig.IsEnabled,
                IsSyncAddFromExternal = oldSyncConfig.IsSyncAddFromExternal,
                IsSyncUpdateFromExternal = oldSyncConfig.IsSyncUpdateFromExternal,
                IsSyncDeleteFromExternal = oldSyncConfig.IsSyncDeleteFromExternal,
                IsSyncAddFromJalneLix = oldSyncConfig.IsSyncAddFromJalneLix,
                IsSyncUpdateFromJalneLix = oldSyncConfig.IsSyncUpdateFromJalneLix,
                IsSyncDeleteFromJalneLix = oldSyncConfig.IsSyncDeleteFromJalneLix
            };
        }

        /// <summary>
        ///     Convert all the accounts to the new format, type by type
        /// </summary>
        /// <param name="e">database connection</param>
        private void CreateNewAccountTable(Database.Access e)
        {
            // The order of these groups fixes each user's OrderIndex through the shared counter:
            // Pop3, Imap4, Smtp, Gmail, Outlook, QuickBooksDesktop, QuickBooksOnline, then
            // WordPress. Reordering them changes the stored indexes.
            _logger.LogInformation("Create all POP accounts");
            if (_accountsByType.TryGetValue(@"Pop3", out var accounts))
            {
                CreateNewAccounts(e, accounts);
            }

            _logger.LogInformation("Create all IMAP accounts");
            if (_accountsByType.TryGetValue(@"Imap4", out accounts))
            {
                CreateNewAccounts(e, accounts);
            }

            _logger.LogInformation("Create all SMTP accounts");
            if (_accountsByType.TryGetValue(@"Smtp", out accounts))
            {
                CreateNewAccounts(e, accounts);
            }

            _logger.LogInformation("Create all Google accounts");
            if (_accountsByType.TryGetValue(@"Gmail", out accounts))
            {
                CreateNewGoogleAccounts(e, accounts);
            }

            _logger.LogInformation("Create all Outlook accounts");
            if (_accountsByType.TryGetValue(@"Outlook", out accounts))
            {
                CreateNewOutlookAccounts(e, accounts);
            }

            _logger.LogInformation("Create all QuickBooksDesktop accounts");
            if (_accountsByType.TryGetValue(@"QuickBooksDesktop", out accounts))
            {
                CreateNewQuickBooksDesktopAccounts(e, accounts);
            }

            _logger.LogInformation("Create all QuickBooksOnline accounts");
            if (_accountsByType.TryGetValue(@"QuickBooksOnline", out accounts))
            {
                CreateNewQuickBooksOnlineAccounts(e, accounts);
            }

            _logger.LogInformation("Create all WordPress accounts");
            if (_accountsByType.TryGetValue(@"WordPress", out accounts))
            {
                CreateNewWordPressAccounts(e, accounts);
            }

            // Runs last, because it reads the OwnerId and IsDefault values that the converters
            // above have just written.
            Set_IsBulkEmailAccount_Field(e);
        }

        #endregion

        #region SMS statuses

        /// <summary>
        ///     Set the status of each SMS conversation from its latest message
        /// </summary>
        /// <param name="e">database connection</param>
        private void UpdateSmsStatuses(Database.Access e)
        {
            _logger.LogInformation("Get the latest message of each SMS conversation");
            // Reads every message in a single pass and keeps only the latest message of each
            // conversation in memory.
            var sQuery = "SELECT ConversationId AS Id, IsIncoming, SentOn, Status FROM SmsMessages";
            e.Query(sQuery, null, 30);
            IDictionary<Guid, SMSStatusModel> statuses = new Dictionary<Guid, SMSStatusModel>();
            using (IDataReader reader = e.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var id = (Guid)reader[@"Id"];
                    var isIncoming = reader[@"IsIncoming"] != DBNull.Value && (bool)reader[@"IsIncoming"];
                    // A null IsIncoming counts as outgoing, and a null SentOn becomes
                    // DateTime.MinValue, so any dated message replaces it. Status is cast without
                    // a null check.
                    var sentOn = reader[@"SentOn"] == DBNull.Value ? DateTime.MinValue : (DateTime)reader[@"SentOn"];
                    var status = (string)reader[@"Status"];

                    if (statuses.TryGetValue(id, out var statusModel))
                    {
                        // The comparison is strict, so when two messages share the same SentOn,
                        // the one read first is kept.
                        if (sentOn > statusModel.SentOn)
                        {
                            statusModel.SentOn = sentOn;
                            statusModel.IsIncoming = isIncoming;
                            statusModel.Status = status;
                        }
                    }
                    else
                    {
                        statuses[id] = new SMSStatusModel
                        {
                            Id = id,
                            IsIncoming = isIncoming,
                            SentOn = sentOn,
                            Status = status
                        };
                    }
                }
            }

            // One UPDATE runs for each conversation that has at least one message.
            foreach (var statusModel in statuses.Values)
            {
                sQuery = "UPDATE SmsConversations SET Status = @Status WHERE Id = @Id";
                var parameters = new Parameters
                {
                    { "@Id", statusModel.Id },
                    { "@Status", GetSmsStatus(statusModel) }
                };
                e.ExecuteCommand(sQuery, parameters);
            }

            // Conversations whose status is still null after the loop, for example those with no
            // messages and no earlier status, are set to Sent.
            e.ExecuteCommand("UPDATE SmsConversations SET Status = 'Sent' WHERE Status IS NULL");
        }

        /// <summary>
        ///     Determine the conversation status from its latest message
        /// </summary>
        /// <param name="statusModel">Latest message of the conversation</param>
        /// <returns>The conversation status</returns>
        private static string GetSmsStatus(SMSStatusModel statusModel)
        {
            // An incoming latest message gives Received, whatever its status text.
            if (statusModel.IsIncoming)
            {
                return @"Received";
            }

            // The != operator compares strings ordinally and case-sensitively, so only the exact
            // text delivered gives Delivered. Delivered with a capital D, or a null status, gives
            // Sent.
            if (statusModel.Status != @"delivered")
            {
                return @"Sent";
            }

            return @"Delivered";
        }

        #endregion
    }
}
