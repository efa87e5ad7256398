/*
 * Builds calendar matching keys on top of the generic header service, which is built from the
 * calendar and folder services. GetDistinctions returns up to two strings that can identify the
 * same appointment: the global appointment id, and a key made from the start and the subject.
 */
using System.Collections.Generic;

using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Model;

namespace PELDEBEX.Client.Outlook.Sync
{
	public class OutlookSyncCalendarHeaderService : OutlookSyncEntityHeaderService<OutlookCalendar, OutlookCalendarHeader, OutlookSyncCalendarHeader>, IOutlookSyncCalendarHeaderService
	{
		public OutlookSyncCalendarHeaderService(IOutlookCalendarService outlookCalendarService, IOutlookFolderService outlookFolderService) : base(outlookCalendarService, outlookFolderService)
		{
		}

		public override IList<string> GetDistinctions(OutlookSyncCalendarHeader entityHeader)
		{
			// A null header or a null inner calendar header gives an empty list, never null.
			if (entityHeader?.OutlookCalendarHeader == null) return new List<string>();

			IList<string> distinction = new List<string>();
			if (!string.IsNullOrWhiteSpace(entityHeader.OutlookCalendarHeader.GlobalAppointmentId))
			{
				distinction.Add(entityHeader.OutlookCalendarHeader.GlobalAppointmentId);
			}

			// The second key needs a non-blank subject and a start other than DateTime.MinValue,
			// so an unset start adds no key.
			if (!string.IsNullOrWhiteSpace(entityHeader.OutlookCalendarHeader.Subject) && entityHeader.OutlookCalendarHeader.StartDate != System.DateTime.MinValue)
			{
				// For all-day events the start is converted to local time and cut to its date, so
				// the time part drops out. Other events use the full stored start. Both use the
				// current culture's ToString, so, for example, an all-day "Review" gives the local
				// date followed by " Review".
				string key =  (entityHeader.OutlookCalendarHeader.AllDayEvent ? entityHeader.OutlookCalendarHeader.StartDate.ToLocalTime().Date.ToString() : entityHeader.OutlookCalendarHeader.StartDate.ToString()) + " " + entityHeader.OutlookCalendarHeader.Subject;
				if (!string.IsNullOrWhiteSpace(key))
				{
					distinction.Add(key);
				}
			}

			return distinction;
		}
	}
}
