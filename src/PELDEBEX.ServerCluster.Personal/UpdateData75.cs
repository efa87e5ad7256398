/*
 * Copies mail server, mail account and folder data from older table layouts into new ones. Run
 * first reads every old mail server and re-inserts each one, building a map from old server id to
 * the newly generated id. It then reads the old mail accounts and their folders, and inserts each
 * account with remapped server ids and a folder configuration string built from resource
 * templates. Finally it reads the version 70 email accounts and inserts them with remapped server
 * ids as well. The server map must exist before either account pass runs, since both look up ids
 * in it; no state is kept on the class itself, everything is passed between the steps as
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Personal.Properties;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    /// One upgrade step behind IUpdateData; Run does all the work through the given Access and the
    /// private helpers below, whose queries and inserts come from named resources.
    /// </summary>
    public class UpdateData75 : IUpdateData
    {
        /// <summary>
        /// The order is required: both account passes index installedIncomingServers and
        /// oldMailServers by old server id, so the servers must be read and installed first. A
        /// server id an account refers to that is not among the read servers makes the later
        /// indexer throw KeyNotFoundException and stops the run.
        /// </summary>
        public void Run(Access access)
        {
            //*** EXTERNAAL ACCOUNTS ***//
            IDictionary<Int32, MailServer> oldMailServers = GetOldMailServers(access);
            //Store in dictionary because of the mailaccounts
            IDictionary<Int32, Int32> installedIncomingServers = InstallMailserverSettings(access, oldMailServers.Values);

            //*** MAILACCOUNT ***//
            IEnumerable<MailAccountVersion66> oldMailAccounts = GetOldMailAccounts(access);

            //*** FOLDERS ***//
            IDictionary<Int32, IList<Folder>> oldFoldersPerMailAccount = GetOldFolders(access);

            //*** MAPPING ***//
            //Map old mailaccounts to new ones
            InstallEmailAccountFromVersion66(access, oldMailServers, installedIncomingServers, oldMailAccounts, oldFoldersPerMailAccount);

            //Move email accounts to new structure
            IEnumerable<EmailAccountVersion70> oldEmailAccounts700 = GetOldEmailAccounts700(access);
            //Update the configurations for the email accounts
            UpdateEmailAccountFromVersion70(access, oldEmailAccounts700, installedIncomingServers, oldMailServers);
        }

        #region Version 66

        /// <summary>
        /// Loads every row of the server select into a dictionary keyed by the old Id, which later
        /// passes use to find an account's server and its protocol.
        /// </summary>
        private IDictionary<Int32, MailServer> GetOldMailServers(Access access)
        {
            // Query runs the select; its rows are then read through access.Connection.ADOReader,
            // which the using block below disposes once the loop ends.
            access.Query(Resources.MailServerVersion75Select, null, commandTimeout: 30);
            IDictionary<Int32, MailServer> retVal = new Dictionary<Int32, MailServer>();

            using (IDataReader dr = access.Connection.ADOReader)
            {
                while (dr.Read())
                {
                    // Direct casts such as (Int32) and (String) unbox and throw
                    // InvalidCastException on DBNull or a different column type, so only
                    // DefaultImapOutgoingFolderName may be NULL here. EncryptedConnectionType must
                    // arrive as a 16-bit value and is widened into the Int32 property, while the
                    // Convert calls accept any convertible stored type.
                    MailServer mailServer = new MailServer
                    {
                        Id = (Int32)dr[Resources.ColumnId],
                        Label = (String)dr[Resources.ColumnLabel],
                        Name = (String)dr[Resources.ColumnName],
                        Port = (Int32)dr[Resources.ColumnPort],
                        AuthType = (String)dr[Resources.ColumnAuthType],
                        Protocol = (String)dr[Resources.ColumnProtocol],
                        EncryptedConnectionType = (Int16)dr[Resources.ColumnEncryptedConnectionType],
                        RequireAuthentication = Convert.ToBoolean(dr[Resources.ColumnRequireAuthentication]),
                        UseIncomingAccount = Convert.ToBoolean(dr[Resources.ColumnUseIncomingAccount]),
                        CaptureOutgoingEmail = Convert.ToBoolean(dr[Resources.ColumnCaptureOutgoingEmail]),
                        CheckInterval = (Int32)dr[Resources.ColumnCheckInterval],
                        MaxEmailsToRetrieve = Convert.ToInt32(dr[Resources.ColumnMaxEmailsToRetrieve]),
                        UseApop = Convert.ToBoolean(dr[Resources.ColumnUseApop]),
                        DefaultImapOutgoingFolderName = (dr[Resources.ColumnDefaultImapOutgoingFolderName] == DBNull.Value) ? null : (String)dr[Resources.ColumnDefaultImapOutgoingFolderName],
                        MaxDownloadTimePerAccount = (Int32)dr[Resources.ColumnMaxDownloadTimePerAccount]
                    };
                    // Dictionary.Add throws ArgumentException if two rows share an Id, so the
                    // select must return unique ids.
                    retVal.Add(mailServer.Id, mailServer);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Inserts a copy of each old server and returns a map of old id to new id; for example old
        /// server 5 inserted as row 12 yields map[5] = 12. Every server is mapped here, so the same
        /// map later resolves both incoming and outgoing server ids.
        /// </summary>
        private IDictionary<Int32, Int32> InstallMailserverSettings(Access access, IEnumerable<MailServer> mailServers)
        {
            IDictionary<Int32, Int32> retVal = new Dictionary<Int32, Int32>();

            foreach (MailServer server in mailServers)
            {
                Parameters parameters = new Parameters();
                parameters.Add(Resources.ColumnProtocol, server.Protocol);
                parameters.Add(Resources.ColumnLabel, server.Label);
                parameters.Add(Resources.ColumnName, server.Name);
                parameters.Add(Resources.ColumnPort, server.Port);
                parameters.Add(Resources.ColumnEncryptedConnectionType, server.EncryptedConnectionType);
                // Two of the values are passed under the _Internal column names rather than the
                // names used in the select; the insert resource must use these parameter names.
                parameters.Add(Resources.ColumnRequireAuthentication_Internal, server.RequireAuthentication);
                parameters.Add(Resources.ColumnUseIncomingAccount, server.UseIncomingAccount);
                parameters.Add(Resources.ColumnCaptureOutgoingEmail_Internal, server.CaptureOutgoingEmail);
                parameters.Add(Resources.ColumnAuthType, server.AuthType);
                parameters.Add(Resources.ColumnCheckInterval, server.CheckInterval);
                parameters.Add(Resources.ColumnMaxEmailsToRetrieve, server.MaxEmailsToRetrieve);
                parameters.Add(Resources.ColumnDefaultImapOutgoingFolderName, server.DefaultImapOutgoingFolderName);
                parameters.Add(Resources.ColumnMaxDownloadTimePerAccount, server.MaxDownloadTimePerAccount);
                parameters.Add(Resources.ColumnUseApop, server.UseApop);

                // InsertWithAutoIncrementId returns the id the database generated for the new row,
                // which becomes the value side of the map.
                Int32 newId = access.InsertWithAutoIncrementId(Resources.MailServerVersion75Insert, parameters);

                retVal.Add(server.Id, newId);
            }

            return retVal;
        }

        /// <summary>
        /// Reads every old mail account. A NULL OutgoingServerId or SignatureId is stored as
        /// Int32.MinValue and NULL outgoing credentials as null; the other columns are cast
        /// directly and must not be NULL.
        /// </summary>
        private IEnumerable<MailAccountVersion66> GetOldMailAccounts(Access access)
        {
            access.Query(Resources.MailAccountSelect, null, commandTimeout: 30);
            IList<MailAccountVersion66> retVal = new List<MailAccountVersion66>();

            using (IDataReader dr = access.Connection.ADOReader)
            {
                while (dr.Read())
                {
                    retVal.Add(new MailAccountVersion66
                    {
                        Id = (Int32)dr[Resources.ColumnId],
                        UserId = (Int32)dr[Resources.ColumnUserId],
                        FullName = (String)dr[Resources.ColumnFullName],
                        Username = (String)dr[Resources.ColumnUsername],
                        Password = (String)dr[Resources.ColumnPassword],
                        DeleteEmail = Convert.ToBoolean(dr[Resources.ColumnDeleteEmail]),
                        DeleteAfter = (Int32)dr[Resources.ColumnDeleteAfter],
                        DownloadEmail = Convert.ToBoolean(dr[Resources.ColumnDownloadEmail]),
                        EmailProvider = (String)dr[Resources.ColumnEmailProvider],
                        IsDefault = Convert.ToBoolean(dr[Resources.ColumnIsDefault]),
                        IncomingServerId = (Int32)dr[Resources.ColumnIncomingServerId],
                        OutgoingServerId = (dr[Resources.ColumnOutgoingServerId] == DBNull.Value) ? Int32.MinValue : (Int32)dr[Resources.ColumnOutgoingServerId],
                        SaveToOutgoingFolder = Convert.ToBoolean(dr[Resources.ColumnSaveToOutgoingFolder]),
                        EmailAddress = (String)dr[Resources.ColumnEmailAddress],
                        OutgoingUsername = (dr[Resources.ColumnOutgoingUsername] == DBNull.Value) ? null : (String)dr[Resources.ColumnOutgoingUsername],
                        OutgoingPassword = (dr[Resources.ColumnOutgoingPassword] == DBNull.Value) ? null : (String)dr[Resources.ColumnOutgoingPassword],
                        SignatureId = (dr[Resources.ColumnSignatureId] == DBNull.Value) ? Int32.MinValue : (Int32)dr[Resources.ColumnSignatureId],
                        StartDownloadDate = (DateTime)dr[Resources.ColumnStartDownloadDate],
                        DownloadEmailFromClient = Convert.ToBoolean(dr[Resources.ColumnDownloadEmailFromClient]),
                        MaxDownloadTimePerAccount = (Int32)dr[Resources.ColumnMaxDownloadTimePerAccount]
                    });
                }
            }

            return retVal;
        }

        /// <summary>
        /// Groups the old folder rows into lists keyed by their mail account id, keeping each list
        /// in the order the reader returns the rows.
        /// </summary>
        private IDictionary<Int32, IList<Folder>> GetOldFolders(Access access)
        {
            IDictionary<Int32, IList<Folder>> retVal = new Dictionary<Int32, IList<Folder>>();
            access.Query(Resources.FolderSelect, null, commandTimeout: 30);

            using (IDataReader dr = access.Connection.ADOReader)
            {
                while (dr.Read())
                {
                    Folder folder = new Folder();
                    folder.EMailAccountId = (dr[Resources.ColumnEMailAccountId] == DBNull.Value) ? Int32.MinValue : (Int32)dr[Resources.ColumnEMailAccountId];
                    folder.Name = (String)dr[Resources.ColumnName];
                    folder.Type = (String)dr[Resources.ColumnType];
                    folder.DeleteEmail = Convert.ToBoolean(dr[Resources.ColumnDeleteEmail]);
                    folder.DeleteAfter = (Int32)dr[Resources.ColumnDeleteAfter];
                    // The next step overwrites Type: a value equal to Outbox, ignoring case,
                    // becomes TO_SEND and every other value, such as Sent Items, becomes SENT.
                    folder.DownloadEmail = Convert.ToBoolean(dr[Resources.ColumnDownloadEmail]);

                    // Correct naming of the folders
                    folder.Type = (String.Compare(folder.Type, "Outbox", true) == 0) ? "TO_SEND" : "SENT";

                    // A NULL account id was turned into Int32.MinValue above, so folders without
                    // an account are read but never added to the result.
                    if (folder.EMailAccountId != Int32.MinValue)
                    {
                        // Add it
                        if (retVal.ContainsKey(folder.EMailAccountId))
                        {
                            // Appending keeps the reader's row order, which is the order the
                            // folder snippets appear in the account's configuration string.
                            retVal[folder.EMailAccountId].Add(folder);
                        }
                        else
                        {
                            retVal.Add(folder.EMailAccountId, new List<Folder>() { folder });
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Inserts one new account row per old mail account, combining the account's own values
        /// with its incoming server's protocol, the remapped server ids and the folder
        /// configuration.
        /// </summary>
        private void InstallEmailAccountFromVersion66(Access access, IDictionary<Int32, MailServer> oldMailServers, IDictionary<Int32, Int32> installedIncomingServers, IEnumerable<MailAccountVersion66> oldMailAccounts, IDictionary<Int32, IList<Folder>> foldersPerMailAccount)
        {
            foreach (MailAccountVersion66 mailAccount in oldMailAccounts)
            {
                // An outgoing id that is not in the map, including the Int32.MinValue NULL marker,
                // is passed on as Int32.MinValue rather than a new server id.
                Int32 outgoingServerId = (installedIncomingServers.ContainsKey(mailAccount.OutgoingServerId)) ? installedIncomingServers[mailAccount.OutgoingServerId] : Int32.MinValue;

                // Build folderconfiguration as in version 71
                String folderConfiguration = GetFolderConfiguration(mailAccount.Id, foldersPerMailAccount);
                // The incoming server id is used as a key without a check, so it must be present
                // in oldMailServers or KeyNotFoundException is thrown; the server supplies the
                // protocol value.
                MailServer mailServer = oldMailServers[mailAccount.IncomingServerId];

                Parameters parameters = new Parameters();
                parameters.Add(Resources.ColumnUserIdType, mailAccount.UserId);
                // The new incoming server id comes from the map built by
                // InstallMailserverSettings, so every old incoming server id must have been
                // installed there.
                parameters.Add(Resources.ColumnEmailServerId, installedIncomingServers[mailAccount.IncomingServerId]);
                parameters.Add(Resources.ColumnEmailAddress, mailAccount.EmailAddress);
                parameters.Add(Resources.ColumnProtocol, mailServer.Protocol);
                parameters.Add(Resources.ColumnUsername, mailAccount.Username);
                parameters.Add(Resources.ColumnFullname, mailAccount.FullName);
                parameters.Add(Resources.ColumnPassword, mailAccount.Password);
                parameters.Add(Resources.ColumnDeleteEmail, mailAccount.DeleteEmail);
                parameters.Add(Resources.ColumnDeleteAfter, mailAccount.DeleteAfter);
                parameters.Add(Resources.ColumnDownloadEmail, mailAccount.DownloadEmail);
                parameters.Add(Resources.ColumnIsDefault, mailAccount.IsDefault);
                parameters.Add(Resources.ColumnEmailProvider, mailAccount.EmailProvider);
                parameters.Add(Resources.ColumnSaveToOutgoingFolder, mailAccount.SaveToOutgoingFolder);
                parameters.Add(Resources.ColumnOutgoingServerId, outgoingServerId);
                parameters.Add(Resources.ColumnOutgoingUsername, mailAccount.OutgoingUsername);
                parameters.Add(Resources.ColumnOutgoingPassword, mailAccount.OutgoingPassword);
                // SignatureId can still be the Int32.MinValue marker that stands for NULL in the
                // old row; it is passed through unchanged.
                parameters.Add(Resources.ColumnSignatureId, mailAccount.SignatureId);
                parameters.Add(Resources.ColumnStartDownloadDate, mailAccount.StartDownloadDate);
                parameters.Add(Resources.ColumnDownloadEmailFromClient, mailAccount.DownloadEmailFromClient);
                parameters.Add(Resources.ColumnMaxDownloadTimePerAccount, mailAccount.MaxDownloadTimePerAccount);
                // folderConfiguration is null when the account had no folders in the grouped
                // dictionary.
                parameters.Add(Resources.ColumnMailAccountFolderConfiguration, folderConfiguration);

                access.Insert(Resources.MailAccountVersion75Insert, parameters);
            }
        }

        /// <summary>
        /// Builds the folder configuration for one account, or returns null when the account has no
        /// folders.
        /// </summary>
        private String GetFolderConfiguration(Int32 mailAccountId, IDictionary<Int32, IList<Folder>> foldersPerMailAccount)
        {
            if (foldersPerMailAccount.ContainsKey(mailAccountId))
            {
                // Get the folders to build the xml string
                IList<Folder> items = foldersPerMailAccount[mailAccountId];

                StringBuilder sb = new StringBuilder();
                foreach (Folder fol in items)
                {
                    // The snippet template gets name, type, delete flag, delete-after value and
                    // download flag as arguments 0 to 4. Boolean.ToString yields True or False, so
                    // the lowercasing turns the flags into true or false.
                    String xmlItem = String.Format(Resources.SnippetFolderVersion75, fol.Name, fol.Type, fol.DeleteEmail.ToString().ToLowerInvariant(), fol.DeleteAfter, fol.DownloadEmail.ToString().ToLowerInvariant());
                    sb.Append(xmlItem);
                }

                // The concatenated snippets replace the placeholder inside the Folders wrapper
                // template; with two folders the wrapper receives both snippets back to back in
                // list order. Replace substitutes every occurrence of the placeholder.
                return Resources.Folders.Replace(Resources.Placeholder, sb.ToString());
            }

            return null;
        }

        #endregion

        #region Version 70

        /// <summary>
        /// Reads the version 70 email accounts; a NULL incoming or outgoing server id becomes
        /// Int32.MinValue and a NULL description becomes null.
        /// </summary>
        private IEnumerable<EmailAccountVersion70> GetOldEmailAccounts700(Access access)
        {
            access.Query(Resources.EmailAccountVersion70Select, null, commandTimeout: 30);
            IList<EmailAccountVersion70> retVal = new List<EmailAccountVersion70>();

            using (IDataReader dr = access.Connection.ADOReader)
            {
                while (dr.Read())
                {
                    retVal.Add(new EmailAccountVersion70
                    {
                        Name = (String)dr[Resources.ColumnName],
                        Description = (dr[Resources.ColumnDescription] == DBNull.Value) ? null : (String)dr[Resources.ColumnDescription],
                        DeleteEmail = Convert.ToBoolean(dr[Resources.ColumnDeleteEmail]),
                        DeleteAfter = (Int32)dr[Resources.ColumnDeleteAfter],
                        DownloadEmail = Convert.ToBoolean(dr[Resources.ColumnDownloadEmail]),
                        SaveToOutgoingFolder = Convert.ToBoolean(dr[Resources.ColumnSaveToOutgoingFolder]),
                        UseExternalAccount = Convert.ToBoolean(dr[Resources.ColumnUseExternalAccount_Internal]),
                        IncomingServerId = (dr[Resources.ColumnIncomingServerId] == DBNull.Value) ? Int32.MinValue : (Int32)dr[Resources.ColumnIncomingServerId],
                        OutgoingServerId = (dr[Resources.ColumnOutgoingServerId] == DBNull.Value) ? Int32.MinValue : (Int32)dr[Resources.ColumnOutgoingServerId]
                    });
                }
            }

            return retVal;
        }

        /// <summary>
        /// Despite the name, this inserts a new row per version 70 account through the version 75
        /// insert resource; it does not modify existing rows.
        /// </summary>
        private void UpdateEmailAccountFromVersion70(Access access, IEnumerable<EmailAccountVersion70> emailAccounts, IDictionary<Int32, Int32> installedIncomingMailServers, IDictionary<Int32, MailServer> oldMailServers)
        {
            foreach (EmailAccountVersion70 emailAccount in emailAccounts)
            {
                // As for mail accounts, an outgoing id without a mapped server, including the
                // Int32.MinValue marker, is written as Int32.MinValue.
                Int32 outgoingServerId = (installedIncomingMailServers.ContainsKey(emailAccount.OutgoingServerId)) ? installedIncomingMailServers[emailAccount.OutgoingServerId] : Int32.MinValue;

                Parameters parameters = new Parameters();
                parameters.Add(Resources.ColumnName, emailAccount.Name);
                // The incoming server id is used unchecked as a key in both dictionaries, so it
                // must name a server read at the start; the Int32.MinValue marker is not a key
                // there and would throw KeyNotFoundException.
                parameters.Add(Resources.ColumnProtocol, oldMailServers[emailAccount.IncomingServerId].Protocol);
                parameters.Add(Resources.ColumnDeleteEmail, emailAccount.DeleteEmail);
                parameters.Add(Resources.ColumnDeleteAfter, emailAccount.DeleteAfter);
                parameters.Add(Resources.ColumnDownloadEmail, emailAccount.DownloadEmail);
                parameters.Add(Resources.ColumnUseExternalAccount, emailAccount.UseExternalAccount);
                parameters.Add(Resources.ColumnSaveToOutgoingFolder, emailAccount.SaveToOutgoingFolder);
                // The mapped new id of the incoming server goes into the mail account server id
                // column.
                parameters.Add(Resources.ColumnMailAccountServerId, installedIncomingMailServers[emailAccount.IncomingServerId]);
                parameters.Add(Resources.ColumnOutgoingServerId, outgoingServerId);
                parameters.Add(Resources.ColumnDescription, emailAccount.Description);

                access.Insert(Resources.EmailAccountVersion75Insert, parameters);
            }

        }

        #endregion

        #region Data classes

        /// <summary>
        /// Holds one row of the old mail account table as read by GetOldMailAccounts, ready for
        /// InstallEmailAccountFromVersion66.
        /// </summary>
        private class MailAccountVersion66
        {
            public Int32 Id { get; set; }
            public Int32 UserId { get; set; }
            public String FullName { get; set; }
            public String Username { get; set; }
            public String Password { get; set; }
            public Boolean DeleteEmail { get; set; }
            public Int32 DeleteAfter { get; set; }
            public Boolean DownloadEmail { get; set; }
            public String EmailProvider { get; set; }
            public Int32 IncomingServerId { get; set; }
            /// <summary>
            /// Int32.MinValue here means the old column was NULL.
            /// </summary>
            public Int32 OutgoingServerId { get; set; }
            public Boolean IsDefault { get; set; }
            public Boolean SaveToOutgoingFolder { get; set; }
            public String EmailAddress { get; set; }
            public String OutgoingUsername { get; set; }
            public String OutgoingPassword { get; set; }
            /// <summary>
            /// Int32.MinValue here means the old column was NULL.
            /// </summary>
            public Int32 SignatureId { get; set; }
            public DateTime StartDownloadDate { get; set; }
            public Boolean DownloadEmailFromClient { get; set; }
            public Int32 MaxDownloadTimePerAccount { get; set; }
        }

        /// <summary>
        /// Holds one old mail server row; Id is the old key used both for the dictionary and for
        /// the old-to-new id map.
        /// </summary>
        private class MailServer
        {
            public Int32 Id { get; set; }
            public String Label { get; set; }
            public String Name { get; set; }
            public Int32 Port { get; set; }
            public String AuthType { get; set; }
            public String Protocol { get; set; }
            /// <summary>
            /// Stored as Int32 although the column is read as a 16-bit value.
            /// </summary>
            public Int32 EncryptedConnectionType { get; set; }
            public Boolean RequireAuthentication { get; set; }
            public Boolean UseIncomingAccount { get; set; }
            public Boolean CaptureOutgoingEmail { get; set; }
            public Int32 CheckInterval { get; set; }
            public Int32 MaxEmailsToRetrieve { get; set; }
            public Boolean UseApop { get; set; }
            public String DefaultImapOutgoingFolderName { get; set; }
            public Int32 MaxDownloadTimePerAccount { get; set; }
        }

        /// <summary>
        /// Holds one version 70 email account row; it keeps no id of its own because each row is
        /// inserted as a new record.
        /// </summary>
        private class EmailAccountVersion70
        {
            public String Name { get; set; }
            public String Description { get; set; }
            /// <summary>
            /// Int32.MinValue here means the old column was NULL.
            /// </summary>
            public Int32 IncomingServerId { get; set; }
            public Int32 OutgoingServerId { get; set; }
            public Boolean UseExternalAccount { get; set; }
            public Boolean DownloadEmail { get; set; }
            public Boolean DeleteEmail { get; set; }
            public Int32 DeleteAfter { get; set; }
            public Boolean SaveToOutgoingFolder { get; set; }
        }

        /// <summary>
        /// Holds one old folder row used to build an account's folder configuration.
        /// </summary>
        private class Folder
        {
            public String Name { get; set; }
            public Boolean DeleteEmail { get; set; }
            public Int32 DeleteAfter { get; set; }
            public Boolean DownloadEmail { get; set; }
            /// <summary>
            /// Holds the normalized value TO_SEND or SENT, not the value read from the database.
            /// </summary>
            public String Type { get; set; }
            /// <summary>
            /// Int32.MinValue here means the folder had no account and is never grouped.
            /// </summary>
            public Int32 EMailAccountId { get; set; }
        }

        #endregion
    }
}
