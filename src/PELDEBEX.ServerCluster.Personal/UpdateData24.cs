/*
 * Moves email header records from per-mailbox header files on disk into the EmailHeader table. Run
 * loads every account joined with its server and turns each IMAP account into one entry per active
 * folder. For each entry it reads the serialized header dictionary, finds or creates an
 * EmailAccount row by address and folder, and writes each header as a fresh Pending row for that
 * account. Every step goes through the one Access instance: each Query call is followed by its own
 * read, through DataBroker.LoadListOne or the connection's ADO reader, before the next query.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Personal;

public class UpdateData23 : IUpdateData
{
    private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
    public void Run(Access access)
    {
        // The account row is looked up or created even when no header file is found, because
        // LoadEmailHeaders then returns an empty list rather than skipping the entry.
        foreach (var eh in LoadEmailAccounts(access))
        {
            var headers = LoadEmailHeaders(eh);
            var eaid = EnsureEmailAccount(access, eh);
            InsertEmailHeaders(access, eaid, headers);
        }
    }

    /// <summary>
    /// Reads {ServerName}_{ServerPort}/{file} under AppConfig.MailDir. The file is
    /// "{address}_{folder}.emailheader" for IMAP and "{address}.emailheader" otherwise, so server
    /// "srv" on port 143 with IMAP folder "Inbox" gives srv_143/{address}_Inbox.emailheader.
    /// Missing files and InvalidCastException yield an empty list; other exceptions propagate.
    /// </summary>
    private static IEnumerable<EmailHeaderInfo> LoadEmailHeaders(EmailAccount email)
    {
        var serverNameAndPort = $"{email.EmailServer.ServerName}_{email.EmailServer.ServerPort}";
        var mailboxFileName = email.EmailServer.MailProtocol == MailProtocol.Imap4
            ? $"{email.EmailAddress}_{email.FolderName}.emailheader"
            : $"{email.EmailAddress}.emailheader";
        var filePath = Path.Combine(Path.Combine(AppConfig.MailDir, serverNameAndPort), mailboxFileName);
        if (File.Exists(filePath))
        {
            try
            {
                // The file holds a dictionary keyed by string, and only its values are returned.
                return Converter.FromFile<IDictionary<string, EmailHeaderInfo>>(filePath).Values;
            }
            catch (InvalidCastException ex)
            {
                Logger.LogError(ex, $"Something is wrong here.");
            }
        }
        else if (email.EmailAddress.IndexOf(EmailConfig.EmailAddressSuffix) > -1)
        {
            // Second try when the first file is missing: the address is cut to everything before
            // the first occurrence of EmailConfig.EmailAddressSuffix, and the file name is built
            // again with the same protocol rule.
            var emailAddress = email.EmailAddress.Substring(0, email.EmailAddress.IndexOf(EmailConfig.EmailAddressSuffix));
            mailboxFileName = email.EmailServer.MailProtocol == MailProtocol.Imap4
                ? $"{emailAddress}_{email.FolderName}.emailheader"
                : $"{emailAddress}.emailheader";
            filePath = Path.Combine(Path.Combine(AppConfig.MailDir, serverNameAndPort), mailboxFileName);
            if (File.Exists(filePath))
            {
                try
                {
                    return Converter.FromFile<IDictionary<string, EmailHeaderInfo>>(filePath).Values;
                }
                catch (InvalidCastException ex)
                {
                    Logger.LogError(ex, $"Something is wrong here.");
                }
            }
            else
                Logger.LogDebug("Can't read header file: {0}", filePath);
        }
        else
            Logger.LogDebug("Can't read header file: {0}", filePath);
        // Reached when no file existed or a read failed with InvalidCastException.
        return new List<EmailHeaderInfo>();
    }

    /// <summary>
    /// For each header, deletes any rows with this account and UIDL, then inserts a row with a new
    /// ID, the header's ReceivedDate, State "Pending" and the current UTC time as DownloadedDT.
    /// </summary>
    private static void InsertEmailHeaders(Access access, Guid eaID, IEnumerable<EmailHeaderInfo> headers)
    {
        foreach (var header in headers)
        {
            // The measure is disposed at the end of each loop pass, so each header is timed on its
            // own.
            using var measure = new MeasureExecutionTime("Insert email header");
            var sql = "delete from EmailHeader where EmailAccountID=@EmailAccountID and UIDL=@Uidl";
            var pars = new Parameters
            {
                { "@EmailAccountID", eaID },
                { "@Uidl", header.UIDL }
            };
            access.Query(sql, pars);

            // The insert runs only when LoadListOne returns null or empty for the query issued
            // just before it.
            if (string.IsNullOrEmpty(DataBroker.LoadListOne<string>(access)))
            {
                sql = "insert into EmailHeader(EmailHeaderID, EmailAccountID, UIDL, ReceivedDate, State, DownloadedDT) values (@EmailHeaderID, @EmailAccountID, @Uidl, @ReceivedDate, @State, @DownloadedDT)";
                pars = new Parameters
                {
                    { "@EmailHeaderID", NewEmailHeaderID(access) },
                    { "@EmailAccountID", eaID },
                    { "@Uidl", header.UIDL },
                    { "@ReceivedDate", header.ReceivedDate },
                    { "@State", "Pending" },
                    { "@DownloadedDT", DateTime.UtcNow }
                };
                access.ExecuteCommand(sql, pars);
            }
        }
    }

    /// <summary>
    /// Returns the ID of the most recently synced EmailAccount row with the same address and
    /// folder, inserting a new row when none exists. POP3 accounts are matched on
    /// EmailConfig.Pop3FolderName instead of their FolderName.
    /// </summary>
    private static Guid EnsureEmailAccount(Access access, EmailAccount account)
    {
        string emailAddress, folderName;
        if (account.EmailServer.MailProtocol == MailProtocol.Pop3)
        {
            emailAddress = account.EmailAddress;
            folderName = EmailConfig.Pop3FolderName;
        }
        else
        {
            emailAddress = account.EmailAddress;
            folderName = account.FolderName;
        }

        var sql = "select top 1 EmailAccountID from EmailAccount where EmailAddress=@EmailAddress and FolderName=@FolderName order by LastSyncDate desc";
        var pars = new Parameters
        {
            { "@EmailAddress", emailAddress },
            { "@FolderName", folderName }
        };
        access.Query(sql, pars);
        var idStr = DataBroker.LoadListOne<string>(access);
        Guid eaID;
        // Only null triggers the insert; any other returned string must parse as a Guid, or the
        // constructor throws.
        if (idStr == null)
        {
            eaID = NewEmailAccountID(access);
            pars = new Parameters
            {
                { "@EmailAccountID", eaID },
                { "@EmailAddress", emailAddress },
                { "@FolderName", folderName }
            };
            sql = "insert into EmailAccount(EmailAccountID, EmailAddress, FolderName) values (@EmailAccountID, @EmailAddress, @FolderName)";
            access.ExecuteCommand(sql, pars);
        }
        else
            eaID = new Guid(idStr);
        return eaID;
    }

    /// <summary>
    /// Draws random Guids until the lookup returns null or empty, so the returned ID matched no
    /// EmailAccount row at the time of the check.
    /// </summary>
    private static Guid NewEmailAccountID(Access access)
    {
        string id;
        Guid guid;
        do
        {
            guid = Guid.NewGuid();
            var pars = new Parameters
            {
                { "@EmailAccountID", guid }
            };
            access.Query("select top 1 EmailAccountID from EmailAccount where EmailAccountID=@EmailAccountID", pars);
            id = DataBroker.LoadListOne<string>(access);
        } while (!string.IsNullOrEmpty(id));
        return guid;
    }

    /// <summary>
    /// Same retry loop as NewEmailAccountID, here checked against EmailHeader.
    /// </summary>
    private static Guid NewEmailHeaderID(Access access)
    {
        string str;
        Guid guid;
        do
        {
            guid = Guid.NewGuid();
            var pars = new Parameters
            {
                { "@EmailHeaderID", guid }
            };
            access.Query("select top 1 EmailHeaderId from EmailHeader where EmailHeaderId=@EmailHeaderId", pars);
            str = DataBroker.LoadListOne<string>(access);
        } while (!string.IsNullOrEmpty(str));
        return guid;
    }

    /// <summary>
    /// Works in two passes. The first pass reads account and server rows; MailProtocol is parsed by
    /// name from a string column, and Enum.Parse throws on an unknown name. The second pass sets
    /// folders: POP3 gets Pop3FolderName. For IMAP, the first non-empty active folder fills the
    /// entry itself, and each further folder adds a clone. Other protocols, and IMAP accounts with
    /// no folder, keep a null FolderName. For example, IMAP folders Inbox, Sent and Archive yield
    /// the original with Inbox plus clones for Sent and Archive.
    /// </summary>
    private static IEnumerable<EmailAccount> LoadEmailAccounts(Access access)
    {
        var sql = "select EmailAccountID, EmailAddress, MailProtocol, ServerName, ServerPort from [EmailAccount], [EmailServer] where EmailAccount.EmailServerID=EmailServer.EmailServerID";
        access.Query(sql, null);
        var list = new List<EmailAccount>();
        // The first reader is disposed before the second pass sends per-account queries over the
        // same connection.
        using (var reader = access.Connection.ADOReader)
            while (reader.Read())
            {
                var emailAccount = new EmailAccount
                {
                    EmailAccountId = (int)reader["EmailAccountID"],
                    EmailAddress = (string)reader["EmailAddress"],
                    EmailServer = new EmailServer
                    {
                        ServerName = (string)reader["ServerName"],
                        ServerPort = (int)reader["ServerPort"],
                        MailProtocol = (MailProtocol)Enum.Parse(typeof(MailProtocol), (string)reader["MailProtocol"])
                    }
                };
                list.Add(emailAccount);
            }
        var newList = new List<EmailAccount>();
        foreach (var eh in list)
        {
            if (eh.EmailServer.MailProtocol == MailProtocol.Pop3)
            {
                eh.FolderName = EmailConfig.Pop3FolderName;
            }
            else if (eh.EmailServer.MailProtocol == MailProtocol.Imap4)
            {
                sql = "select FolderName from [EmailActiveFolder] where EmailAccountID=@EmailAccountID";
                var pars = new Parameters
                {
                    { "@EmailAccountID", eh.EmailAccountId }
                };
                access.Query(sql, pars);
                // Disposed at the end of each IMAP iteration, before the next account's query.
                using var reader = access.Connection.ADOReader;
                while (reader.Read())
                {
                    var folderName = (string)reader["FolderName"];
                    if (!string.IsNullOrEmpty(folderName))
                    {
                        if (string.IsNullOrEmpty(eh.FolderName))
                            eh.FolderName = folderName;
                        else
                        {
                            // The clone carries the extra folder name, and the original keeps its
                            // first folder.
                            var newEa = eh.Clone();
                            newEa.FolderName = folderName;
                            newList.Add(newEa);
                        }
                    }
                }
            }
        }
        // Clones are added after all originals, so extra IMAP folders are handled last in Run.
        list.AddRange(newList);
        return list;
    }
}

/// <summary>
/// Server data read from the EmailServer table, used to build header file paths and to choose the
/// protocol rules.
/// </summary>
[Serializable]
class EmailServer
{
    private string serverName;
    private int serverPort;
    private MailProtocol mailProtocol;

    public string ServerName
    {
        get { return serverName; }
        set { serverName = value; }
    }

    public int ServerPort
    {
        get { return serverPort; }
        set { serverPort = value; }
    }

    public MailProtocol MailProtocol
    {
        get { return mailProtocol; }
        set { mailProtocol = value; }
    }
}

/// <summary>
/// One account-and-folder entry; several entries share an EmailAccountId when an IMAP account has
/// several active folders.
/// </summary>
[Serializable]
class EmailAccount
{
    private int emailAccountId;
    private EmailServer emailServer;
    private string emailAddress;
    private string folderName;

    public int EmailAccountId
    {
        get { return emailAccountId; }
        set { emailAccountId = value; }
    }

    public EmailServer EmailServer
    {
        get { return emailServer; }
        set { emailServer = value; }
    }

    public string EmailAddress
    {
        get { return emailAddress; }
        set { emailAddress = value; }
    }

    public string FolderName
    {
        get { return folderName; }
        set { folderName = value; }
    }
}

/// <summary>
/// Value type of the dictionaries read from .emailheader files; only UIDL and ReceivedDate are
/// copied into the EmailHeader table.
/// </summary>
[Serializable]
public class EmailHeaderInfo
{
    private string uidl;
    private DateTime receivedDate;

    public EmailHeaderInfo()
    {
    }

    public EmailHeaderInfo(string uidl, DateTime receivedDate)
    {
        UIDL = uidl;
        ReceivedDate = receivedDate;
    }

    public string UIDL
    {
        get { return uidl; }
        set { uidl = value; }
    }

    public DateTime ReceivedDate
    {
        get { return receivedDate; }
        set { receivedDate = value; }
    }
}
