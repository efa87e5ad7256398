/*
 * Reads and deletes JalneLix emails and collects converted emails for upload in batches. Save only
 * queues an entity. Every hundredth save, or an explicit call to UploadEmailFilesToJalneLixServer,
 * packs the queued .eml files into one zip in the temp folder, uploads it and deletes the local
 * copies. Delete goes through the RemoveEmail action rather than calling the server directly.
 * Initialize must run before Save, since it creates the queue.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Email.Action.EventArgs;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;

namespace PELDEBEX.Client.Outlook.Sync
{
    using Global = PELDEBEX.Client.Global; // the desktop client's, not the Outlook agent's PELDEBEX.Client.Outlook.Global

    public class OutlookSyncJalneLixEmailService : IOutlookSyncJalneLixEmailService
    {
        private readonly ILogger m_logger;

        public OutlookSyncJalneLixEmailService(ILoggerFactory loggerFactory)
        {
            m_logger = loggerFactory.CreateLogger<OutlookSyncJalneLixEmailService>();
        }

        /// <summary>
        /// Pending entities not yet uploaded; emptied after each upload attempt.
        /// </summary>
        private IList<OutlookSyncJalneLixEmail> m_entityList;

        public void Initialize(SyncConfig syncConfig)
        {
            m_entityList = new List<OutlookSyncJalneLixEmail>();
        }

        public OutlookSyncJalneLixEmail Get(Guid id)
        {
            var emailLong = ServerProvider.Server.EmailDB.Read(id, true, false);
            var result = new OutlookSyncJalneLixEmail
            {
                Entity = emailLong.Email,
                FileName = emailLong.BinaryFilePath,
            };

            return result;
        }

        public OutlookSyncJalneLixEmail Save(OutlookSyncJalneLixEmail entity)
        {
            m_entityList.Add(entity);

            // The 100th queued entity pushes Count to 100 and triggers the upload, which empties
            // the queue, so a batch holds at most 100 emails.
            if (m_entityList.Count > 99)
            {
                UploadEmailFilesToJalneLixServer();
            }

            return entity;
        }

        public OutlookSyncJalneLixEmail Update(OutlookSyncJalneLixEmail entity)
        {
            return null;
        }

        public void Delete(Guid id)
        {
            var arg = new RemoveEmailEventArgsList(new List<RemoveEmailEventArgs>{
                new RemoveEmailEventArgs {EmailItemId = id}
            });

            // Deletion runs through the action framework under the RemoveEmail name, with the
            // single id wrapped in a one-item list.
            Actions.PerformAction("RemoveEmail", "AfterRemoveEmailAction", this, arg);

            m_logger.LogDebug($"Email:{id} deleted");
        }

        public IList<string> GetDistinction(OutlookSyncJalneLixEmail entity)
        {
            return new List<string>();
        }


        public void UploadEmailFilesToJalneLixServer()
        {
            if (m_entityList == null || !m_entityList.Any()) return;

            String archiveFilePath = null;
            try
            {
                IList<String> deleteFileList = new List<String>();
                archiveFilePath = Path.Combine(Global.Global.TempPath, $"Email_{Guid.NewGuid()}.zip");
                try
                {
                    IList<ZipEntry> zipEntryList = new List<ZipEntry>();
                    foreach (var emailEntity in m_entityList)
                    {
                        // Each file is stored under its GUID short name, so archive entries do not
                        // collide even when source file names do.
                        string entryName = emailEntity.EmailShortName + ".eml";
                        string sourceFileName = emailEntity.FileName;
                        // Recorded before archiving, but these files are deleted only after the
                        // upload has succeeded.
                        deleteFileList.Add(sourceFileName);

                        var zipEntry = new ZipEntry(sourceFileName, entryName);
                        zipEntryList.Add(zipEntry);
                    }

                    IZipService _zipService = new ZipService();

                    _zipService.ArchiveFiles(zipEntryList, archiveFilePath);

                    m_logger.LogDebug("Archived the Zip File:{File}", archiveFilePath);
                }
                catch (Exception e)
                {
                    m_logger.LogError(e, $"Failed to Archive the Zip File.");
                    // Both failure paths log and rethrow, so the caller sees the original
                    // exception.
                    throw;
                }
                try
                {
                    ServerProvider.Server.EmailFileTransferImpl.UploadFile(archiveFilePath);

                    m_logger.LogDebug("Uploaded the Zip File:{File} to ICS Server", archiveFilePath);
                }
                catch (Exception e)
                {
                    m_logger.LogError(e, $"Failed to upload to ICS Server.");

                    throw;
                }
                foreach (var deleteFile in deleteFileList)
                {
                    Disk.SafeDelete(deleteFile);
                }
            }
            finally
            {
                // Runs on success and failure alike: the temporary zip is removed and the queue is
                // cleared. Entities from a failed batch are therefore not sent again by a later
                // call, while their .eml files stay on disk.
                if (archiveFilePath != null)
                {
                    Disk.SafeDelete(archiveFilePath);
                }

                m_entityList.Clear();
            }        
        }
    }
}
