/*
 * Downloads opportunity attachments to the client cache. _Run walks the items and keeps any whose
 * BinaryFilePath already names a valid file. For the others it calls DownloadFile, which reads the
 * file from the server into a temporary location and moves it into the cache, updating
 * BinaryFilePath. A batch reports progress per item, while a single item reports byte progress
 * relayed from the document store's OnProgress event. Cancellation is checked after each item.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Access.Proxy.Services;
using PELDEBEX.Library.BaseWorker;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Environment;

namespace PELDEBEX.Client.Panel
{
    public class DownloadWorker : global::PELDEBEX.Library.BaseWorker.DownloadWorker<DepotItem>
	{
		private IDocumentDB m_documentDB;

        public DownloadWorker()
		{
            m_documentDB = ServerProvider.Server.DocumentDB;
			m_itemType = ItemType.Opportunity;
		}

		protected override string Download(DepotItem args, bool ifRaiseProgress)
		{
			// Re-read on every download, so CancelDownload acts on the store currently in use.
			m_documentDB = ServerProvider.Server.DocumentDB;

			if (ifRaiseProgress)
			{
				// Subscribed only for single-item downloads; the finally block removes the handler
				// even when Read throws, so it never stays attached.
				m_documentDB.OnProgress += new EventHandler<FileTransferEventArgs>(DocumentDB_OnProgress);
			}

			try
			{
				return m_documentDB.Read(Global.Global.LoginUserId, args.ItemId).TempLoc;
			}
			finally
			{
				if (ifRaiseProgress)
				{
					m_documentDB.OnProgress -= new EventHandler<FileTransferEventArgs>(DocumentDB_OnProgress);
				}
			}
		}

		private void DocumentDB_OnProgress(object sender, FileTransferEventArgs e)
		{
			OnWorkerProgress(e.BytesTransferred, e.BytesTotal, e.Message);
		}

		protected override void CancelDownload()
		{
			m_documentDB.CancelFileTransfer();
		}

        protected override IList<DepotItem> _Run(IList<DepotItem> downloadArgs)
		{
			if (downloadArgs == null || downloadArgs.Count == 0)
			{
				return new List<DepotItem>();
			}

			List<DepotItem> resultList = new List<DepotItem>();

			bool isBatchDownload = downloadArgs.Count > 1;
			for (int i = 0; i < downloadArgs.Count; i++)
			{
				DepotItem item = downloadArgs[i];

				if (isBatchDownload)
				{
					// Counts are one-based; with three items, the second reports 2 of 3.
					base.OnWorkerProgress(i + 1, downloadArgs.Count, string.Format(MESSAGE_DOWNLOAD_ATTACHMENT, i + 1, downloadArgs.Count));
				}

                if (!string.IsNullOrEmpty(item.BinaryFilePath)
                    && Disk.IsValidFile(item.BinaryFilePath))
				{
					resultList.Add(item);
				}
				else
				{
					try
					{
						// Byte-level progress is requested only for a single item, since a batch
						// already reports per item.
						DownloadFile(item, !isBatchDownload);
					}
					catch (Exception e)
					{
						// A failed download is logged and the item is still added with its
						// BinaryFilePath unchanged, so callers must check that path.
						m_logger.LogError(e, "Download attachment error");
					}
					resultList.Add(item);
				}

			    // Cancelling after any item discards everything gathered so far and returns an
			    // empty list.
			    if (IfCancel)
                {
                    return new List<DepotItem>();
                }
			}

			return resultList;
		}

		private void DownloadFile(DepotItem item, bool ifRaiseProgress)
		{
			//download file from server
			string srcFile = Download(item, ifRaiseProgress);
			// An invalid temporary file is not moved, leaving BinaryFilePath as it was.
			if (Disk.IsValidFile(srcFile))
            {
                //move file to client cache directory
                item.BinaryFilePath = Library.ClientLibrary.Disk.MovePath(m_itemType, srcFile); ;
            }
		}
	}
}
