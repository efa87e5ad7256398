/*
 * Outlook email entity service used by sync. Email content moves through the file transfer
 * service. Get downloads the stored file to a local name and classifies the email as incoming,
 * outgoing or unknown by its folder. Save uploads the local file first and then stores the email
 * in the configured default folder for its direction. Updating an existing email is not supported.
 */
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Client.Outlook.Manager;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using System.Linq;
using System;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using PELDEBEX.Client.Config;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncEmailService : OutlookSyncEntityService<OutlookEmail, OutlookEmailHeader, 
        OutlookSyncEmail, OutlookSyncEmailHeader>, IOutlookSyncEmailService
    {
        private readonly IFileTransferService m_fileTransferService;

        public OutlookSyncEmailService(IOutlookEmailService outlookEmailService,
            IFileTransferService fileTransferService,
            IOutlookSyncEmailHeaderService outlookSyncEmailHeaderService) : base(outlookEmailService, outlookSyncEmailHeaderService)
        {
            m_fileTransferService = fileTransferService;
        }

        /// <summary>
        /// Entity-level distinctions are always empty for emails; matching by message id happens on
        /// the header service instead.
        /// </summary>
        public override IList<string> GetDistinction(OutlookSyncEmail entity)
        {
            return new List<string>();
        }

        public override OutlookSyncEmail Get(OutlookEntryId id)
        {
            var outlookSyncEmail = base.Get(id);
            if (outlookSyncEmail == null)
                return null;

            // The download blocks until finished, and the returned local path replaces FileName on
            // the entity.
            var localFileName = m_fileTransferService.DownloadFile(m_outlookSyncConfig.Url, outlookSyncEmail.OutlookEmail.FileId, null).GetAwaiter().GetResult();
            outlookSyncEmail.FileName = localFileName;

            // Incoming folders are checked first, so a folder listed both as incoming and outgoing
            // makes the email Incoming.
            if (m_outlookSyncConfig.IncomingEmailFolders.Any(m => m.Id.FolderId.Equals(outlookSyncEmail.OutlookEmail.FolderId)))
                outlookSyncEmail.EmailDirection = EmailDirection.Incoming;
            else if (m_outlookSyncConfig.OutgoingEmailFolders.Any(m => m.Id.FolderId.Equals(outlookSyncEmail.OutlookEmail.FolderId)))
                outlookSyncEmail.EmailDirection = EmailDirection.Outgoing;
            else 
                outlookSyncEmail.EmailDirection = EmailDirection.Unknown;

            return outlookSyncEmail;
        }

        public override OutlookSyncEmail Save(OutlookSyncEmail entity)
        {
            // The upload blocks until finished, and the returned file id is written onto the email
            // before it is saved.
            var fileId = m_fileTransferService.UploadFile(m_outlookSyncConfig.Url, entity.FileName).GetAwaiter().GetResult();
            entity.OutlookEmail.FileId = fileId;

            OutlookFolder outlookFolder = null;
            if(entity.EmailDirection == EmailDirection.Incoming)
            {
                outlookFolder = m_outlookSyncConfig.DefaultIncomingFolder;
            }
            else if(entity.EmailDirection == EmailDirection.Outgoing)
            {
                outlookFolder = m_outlookSyncConfig.DefaultOutgoingFolder;
            }
            // An Unknown direction, or a direction whose default folder is not configured, makes
            // Save return null without calling the folder overload.
            if (outlookFolder == null)
                return null;

            return Save(entity, outlookFolder);   
        }

        public override OutlookSyncEmail Update(OutlookSyncEmail entity)
        {
            // Emails can only be read or created here; any update call throws.
            throw new NotSupportedException();
        }
    }

}
