/*
 * Extends the generic Outlook sync entity service for calendar items and moves body contents
 * through a file transfer service. Get fills FilesByFileId with the downloaded bodies of the item
 * and of each recurrence exception. Save and Update first upload those bodies and replace each
 * body file id with the id the upload returns, then pass the entity to the base. The transfer URL
 * comes from the inherited m_outlookSyncConfig.
 */
using System.Collections.Generic;

using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Model;

namespace PELDEBEX.Client.Outlook.Sync
{
	public class OutlookSyncCalendarService : OutlookSyncEntityService<OutlookCalendar, OutlookCalendarHeader, OutlookSyncCalendar, OutlookSyncCalendarHeader>, IOutlookSyncCalendarService
	{
		private readonly IFileTransferService m_fileTransferService;

		public OutlookSyncCalendarService(IOutlookCalendarService outlookCalendarService, IFileTransferService fileTransferService, IOutlookSyncCalendarHeaderService outlookSyncCalendarHeaderService) : base(outlookCalendarService, outlookSyncCalendarHeaderService)
		{
			m_fileTransferService = fileTransferService;
		}

		/// <summary>
		/// Matches only on the subject. A null entity, a null calendar or a blank subject gives an
		/// empty list.
		/// </summary>
		public override IList<string> GetDistinction(OutlookSyncCalendar entity)
		{
			string subject = entity?.OutlookCalendar?.Subject;
			IList<string> distinction = new List<string>();
			if (!string.IsNullOrWhiteSpace(subject))
			{
				distinction.Add(subject);
			}
			return distinction;
		}

		public override OutlookSyncCalendar Get(OutlookEntryId id)
		{
			var item = base.Get(id);
			// The calendar is then read without a null check, so a found item must carry one.
			if (item == null) return null;
			OutlookCalendar outlookCalendar = item.OutlookCalendar;
			// Blocks on the download; the body is only fetched when the body file id is set.
			string body;
			if (!string.IsNullOrWhiteSpace(outlookCalendar.BodyFileId))
			{
				body = m_fileTransferService.DownloadFile(m_outlookSyncConfig.Url, outlookCalendar.BodyFileId).Result;
				item.FilesByFileId[outlookCalendar.BodyFileId] = body;
			}
			// Each exception body is stored under its own file id. Exceptions with a null Item or
			// a blank id are skipped.
			if (outlookCalendar.RecurrencePattern?.Exceptions != null)
			{
				foreach (OutlookException outlookException in outlookCalendar.RecurrencePattern.Exceptions)
				{
					string exceptionBody = outlookException.Item?.BodyFileId;
					if (!string.IsNullOrWhiteSpace(exceptionBody))
					{
						body = m_fileTransferService.DownloadFile(m_outlookSyncConfig.Url, exceptionBody).Result;
						item.FilesByFileId[exceptionBody] = body;
					}
				}
			}
			return item;
		}

		public override OutlookSyncCalendar Save(OutlookSyncCalendar entity)
		{
			UploadFiles(entity);
			return base.Save(entity);
		}

		public override OutlookSyncCalendar Update(OutlookSyncCalendar entity)
		{
			UploadFiles(entity);
			return base.Update(entity);
		}

		/// <summary>
		/// Each body file id is used as the key into FilesByFileId, so the content must be held
		/// under that id, as Get stores it. After the upload the entity carries the returned ids,
		/// while FilesByFileId stays keyed by the old ones.
		/// </summary>
		private void UploadFiles(OutlookSyncCalendar entity)
		{
			// A null entity uploads nothing, and Save or Update still pass it on to the base.
			if (entity == null) return;
			string fileId = entity.OutlookCalendar.BodyFileId;
			if (!string.IsNullOrWhiteSpace(fileId))
			{
				// Blocks on the upload in the same way Get blocks on its download.
				fileId = m_fileTransferService.UploadFile(m_outlookSyncConfig.Url, entity.FilesByFileId[fileId]).Result;
				entity.OutlookCalendar.BodyFileId = fileId;
			}

			var outlookCalendar = entity.OutlookCalendar;
			if (outlookCalendar.RecurrencePattern?.Exceptions != null)
			{
				foreach (var outlookException in outlookCalendar.RecurrencePattern.Exceptions)
				{
					string exceptionId = outlookException.Item?.BodyFileId;
					if (!string.IsNullOrWhiteSpace(exceptionId))
					{
						exceptionId = m_fileTransferService.UploadFile(m_outlookSyncConfig.Url, entity.FilesByFileId[exceptionId]).Result;
						outlookException.Item.BodyFileId = exceptionId;
					}
				}
			}
		}
	}
}
