/*
 * Turns an Outlook email exported to an .eml file into a JalneLix sync entity, and maps a JalneLix
 * email back to an Outlook sync entity. ConvertExternalToJalneLix rewrites the exported file in
 * place. It stamps the file with user, Outlook identity and direction headers, makes sure it has a
 * message id, and returns an entity that points at the same file. ConvertJalneLixToExternal works
 * out the email direction by looking the item up on the server under the logged-in user.
 * Initialize must run first, because both conversions read the config it stores.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using System;
using System.IO;
using Email = PELDEBEX.ServerCluster.Module.Email;
using PELDEBEX.Client.Access.Proxy;

namespace PELDEBEX.Client.Outlook.Sync
{
    using Global = PELDEBEX.Client.Global; // the desktop client's, not the Outlook agent's PELDEBEX.Client.Outlook.Global

    public class OutlookEmailConverter : IOutlookEmailConverter
    {
        /// <summary>
        /// Set only by Initialize. The 'as' cast leaves it null when the config is not an
        /// OutlookSyncConfig, and the conversions would then throw on first use.
        /// </summary>
        private OutlookSyncConfig m_syncConfig;
        private readonly ILogger m_logger;

        public OutlookEmailConverter(ILoggerFactory loggerFactory)
        {
            m_logger = loggerFactory.CreateLogger<OutlookEmailConverter>();
        }

        public void Initialize(SyncConfig syncConfig)
        {
            m_syncConfig = syncConfig as OutlookSyncConfig;
        }

        public OutlookSyncJalneLixEmail ConvertExternalToJalneLix(
            SyncConfig syncConfig,
            OutlookSyncEmail externalEntity,
            OutlookSyncJalneLixEmail jalneLixEntity = null)
        {
            if (externalEntity?.Entry == null)
            {
                string message = "Outlook email entity cannot be null.";

                m_logger.LogError(GetType().Name + ": " + message);
                throw new ApplicationException(message);
            }

            // A missing file and a zero-length file are both rejected, because the file is opened
            // and rewritten below.
            if (!File.Exists(externalEntity.FileName) || new FileInfo(externalEntity.FileName).Length == 0)
            {
                string message = "Outlook email file path cannot be empty: " + externalEntity.FileName + ".";

                m_logger.LogError(GetType().Name + ": " + message);
                throw new ApplicationException(message);
            }

            // The target entity is always created here, so a caller-supplied one is treated as an
            // error rather than updated.
            if (jalneLixEntity != null)
            {
                string message = "JalneLix email entity hsould be null.";

                m_logger.LogError(GetType().Name + ": " + message);
                throw new ApplicationException(message);
            }

            jalneLixEntity = new OutlookSyncJalneLixEmail
            {
                Entity = new Email()
            };

            var path = externalEntity.FileName;

            using (MailMessage msg = new MailMessage(path))
            {
                // These headers put the owning user, the Outlook entry, folder and store ids, and
                // the direction inside the message itself, so this identity travels with the
                // uploaded file.
                msg.AddHeader(InternalEmailHeaderType.GetHeaderName(EmailHeaderType.UserId), m_syncConfig.UserId.ToString(), true);
                msg.AddHeader(InternalEmailHeaderType.GetHeaderName(EmailHeaderType.OutlookEntryId), externalEntity.Entry.Id.EntryId, true);
                msg.AddHeader(InternalEmailHeaderType.GetHeaderName(EmailHeaderType.OutlookFolderId), externalEntity.Entry.FolderId, true);
                msg.AddHeader(InternalEmailHeaderType.GetHeaderName(EmailHeaderType.OutlookStoreId), externalEntity.Entry.Id.StoreId, true);
                msg.AddHeader(InternalEmailHeaderType.GetHeaderName(EmailHeaderType.EmailDirection),
                    externalEntity.EmailDirection.ToString(), true);

                // The message id serves downstream as the email's distinguishing key. When it is
                // absent, the global flag picks one of two forms: a random GUID on each call, or
                // an id built from the Outlook entry id, which is the same each time the same
                // entry is converted.
                if (string.IsNullOrWhiteSpace(msg.MessageId))
                {
                    if (Global.Global.UseRandomMessageIdIfOutlookEmailMessageIdIsEmpty)
                    {
                        msg.MessageId = $"{Guid.NewGuid()}.{System.Environment.MachineName}";
                    }
                    else
                    {
                        msg.MessageId =
                            $"{externalEntity.Entry.Id.EntryId}.{System.Environment.MachineName}@oultook.com";
                    }
                }

                if (externalEntity.OutlookEmail.RequireAttachmentFix)
                {
                    msg.FixAttachmentDisposition();
                }

                // Saved back over the source path, so the returned entity and the Outlook export
                // refer to one file.
                msg.Save(path);
            }

            jalneLixEntity.FileName = path;
            // A fresh GUID on every conversion; it later becomes the .eml entry name inside the
            // upload archive.
            jalneLixEntity.EmailShortName = Guid.NewGuid().ToString();

            return jalneLixEntity;
        }

        public OutlookSyncEmail ConvertJalneLixToExternal(
            SyncConfig syncConfig,
            OutlookSyncJalneLixEmail jalneLixEntity,
            OutlookSyncEmail externalEntity = null)
        {
            if (jalneLixEntity?.Entity == null)
            {
                string message = "Outlook email entity cannot be null.";

                m_logger.LogError(GetType().Name + ": " + message);
                throw new ApplicationException(message);
            }

            if (!File.Exists(jalneLixEntity.FileName))
            {
                string message = "Outlook email file path cannot be empty: " + jalneLixEntity.FileName;

                m_logger.LogError(GetType().Name + ": " + message);
                throw new ApplicationException(message);
            }

            if (externalEntity != null)
            {
                string message = "JalneLix email entity hsould be null.";

                m_logger.LogError(GetType().Name + ": " + message);
                throw new ApplicationException(message);
            }

            // Two server lookups under the logged-in user: one for an incoming copy of the item
            // and one for an outgoing copy.
            bool isIncoming =
                ServerProvider.Server.ItemNewDB.Read(jalneLixEntity.Entity.Id, ItemType.Email, Global.Global.LoginUserId,
                    ItemDirection.Incoming) != null;
            bool isOutgoing =
                ServerProvider.Server.ItemNewDB.Read(jalneLixEntity.Entity.Id, ItemType.Email, Global.Global.LoginUserId,
                    ItemDirection.Outgoing) != null;

            externalEntity = new OutlookSyncEmail()
            {
                Entry = new OutlookEmail(),
            };

            externalEntity.FileName = jalneLixEntity.FileName;

            if (isIncoming && m_syncConfig.DefaultIncomingFolder != null)
            {
                externalEntity.EmailDirection = EmailDirection.Incoming;
            }
            // This runs after the incoming check, so an item found in both directions ends up
            // Outgoing. When neither test passes, EmailDirection keeps its default.
            if (isOutgoing && m_syncConfig.DefaultOutgoingFolder != null)
            {
                externalEntity.EmailDirection = EmailDirection.Outgoing;
            }
            return externalEntity;
        }
    }
}
