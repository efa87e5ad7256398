/*
 * Reads and writes calendar entries in the server's calendar store for sync and keeps the desktop
 * calendar module in step. Save inserts the entry with a new item record, then inserts each
 * recurrence exception linked to the stored recurrence. Update does the same after updating the
 * entry, then reads it back. After Save, Update and Delete, the calendar module is told to add or
 * remove the entry only when the user it reports is the logged-in user. Initialize does nothing.
 */
using System.Collections.Generic;

using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Default;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
	using Global = PELDEBEX.Client.Global; // the desktop client's, not the Outlook agent's PELDEBEX.Client.Outlook.Global

	public class OutlookSyncJalneLixCalendarService : IOutlookSyncJalneLixCalendarService
	{
		public void Initialize(SyncConfig syncConfig)
		{
		}

		public OutlookSyncJalneLixCalendar Get(System.Guid id)
		{
			// Wraps the full read of the entry. The flag passed to Read is the same one Update
			// uses when it reads back.
			return new OutlookSyncJalneLixCalendar
			{
				Entity = ServerProvider.Server.CalendarDB.Read(id, true)
			};
		}

		public OutlookSyncJalneLixCalendar Save(OutlookSyncJalneLixCalendar entity)
		{
			// A null ItemRelations gives false, because the lifted comparison of a null count with
			// zero is false.
			bool shared = entity.Entity.ItemRelations?.Count > 0;
			// The main entry's item record uses the logged-in user id, while non-deleted
			// exceptions use the calendar's OwnerId.
			ItemNew itemNew = new ItemNew(Global.Global.LoginUserId, ItemType.Calendar, System.Guid.Empty, ItemDirection.Outgoing, shared);
			CalendarLong calendar = ServerProvider.Instance.Server.CalendarDB.Insert(entity.Entity, itemNew);
			IList<RecurrenceException> recurrenceExceptions = entity.Entity.Recurrence?.RecurrenceExceptions;
			if (recurrenceExceptions != null)
			{
				foreach (RecurrenceException recurrenceException in recurrenceExceptions)
				{
					// Each exception takes its recurrence id from the calendar returned by Insert,
					// so it points at the stored recurrence and not the one passed in. The
					// returned calendar must therefore have a Recurrence whenever exceptions are
					// present.
					recurrenceException.CalendarLong.Calendar.RecurrenceId = calendar.Recurrence.Id;
					// Deleted exceptions are inserted without an item record. The others get their
					// own record, with the same shared flag as the main entry.
					if (recurrenceException.Deleted)
					{
						ServerProvider.Instance.Server.CalendarDB.Insert(recurrenceException.CalendarLong);
					}
					else
					{
						itemNew = new ItemNew(entity.Entity.Calendar.OwnerId, ItemType.Calendar, System.Guid.Empty, ItemDirection.Outgoing, shared);
						ServerProvider.Instance.Server.CalendarDB.Insert(recurrenceException.CalendarLong, itemNew);
					}
				}
			}

			IModule module = ModuleInfoCollection.InstanceOf()[ModuleTitles.CALENDAR].PrimaryModule;
			// The cast assumes GET_USER_ID answers with ParameterEventArgs<Guid>. Any other result
			// throws InvalidCastException after the data is already stored.
			if (((ParameterEventArgs<System.Guid>) module.PerformAction(ModuleConstants.GET_USER_ID, this, System.EventArgs.Empty)).Value == Global.Global.LoginUserId)
			{
				module.PerformAction(ModuleConstants.ADD_CALENDAR, this, new ParameterEventArgs<CalendarLong>(calendar));
			}

			return new OutlookSyncJalneLixCalendar
			{
				Entity = calendar
			};
		}

		public OutlookSyncJalneLixCalendar Update(OutlookSyncJalneLixCalendar entity)
		{
			// Exceptions are inserted afresh after the update, with the same deleted and
			// non-deleted split as Save.
			CalendarLong calendar = ServerProvider.Instance.Server.CalendarDB.Update(entity.Entity);
			IList<RecurrenceException> recurrenceExceptions = entity.Entity.Recurrence?.RecurrenceExceptions;
			if (recurrenceExceptions != null)
			{
				foreach (RecurrenceException recurrenceException in recurrenceExceptions)
				{
					recurrenceException.CalendarLong.Calendar.RecurrenceId = calendar.Recurrence.Id;
					if (recurrenceException.Deleted)
					{
						ServerProvider.Instance.Server.CalendarDB.Insert(recurrenceException.CalendarLong);
					}
					else
					{
						// The shared flag is worked out again for each non-deleted exception from
						// the entry's relations.
						bool shared = entity.Entity.ItemRelations?.Count > 0;
						ItemNew itemNew = new ItemNew(entity.Entity.Calendar.OwnerId, ItemType.Calendar, System.Guid.Empty, ItemDirection.Outgoing, shared);
						ServerProvider.Instance.Server.CalendarDB.Insert(recurrenceException.CalendarLong, itemNew);
					}
				}
			}

			// The entry is read back after the exceptions are written, so both the module and the
			// caller get the stored state and not only the Update result.
			CalendarLong createdCalendar = ServerProvider.Instance.Server.CalendarDB.Read(calendar.Calendar.Id, true);
			IModule module = ModuleInfoCollection.InstanceOf()[ModuleTitles.CALENDAR].PrimaryModule;
			if (((ParameterEventArgs<System.Guid>)module.PerformAction(ModuleConstants.GET_USER_ID, this, System.EventArgs.Empty)).Value == Global.Global.LoginUserId)
			{
				// Update also notifies with ADD_CALENDAR and passes the read-back entry.
				module.PerformAction(ModuleConstants.ADD_CALENDAR, this, new ParameterEventArgs<CalendarLong>(createdCalendar));
			}
			return new OutlookSyncJalneLixCalendar
			{
				Entity = createdCalendar
			};
		}

		public void Delete(System.Guid id)
		{
			// The server row is deleted first. The module then gets only the id, and only for the
			// logged-in user.
			ServerProvider.Server.CalendarDB.Delete(id);
			IModule module = ModuleInfoCollection.InstanceOf()[ModuleTitles.CALENDAR].PrimaryModule;
			if (((ParameterEventArgs<System.Guid>)module.PerformAction(ModuleConstants.GET_USER_ID, this, System.EventArgs.Empty)).Value == Global.Global.LoginUserId)
			{
				module.PerformAction(ModuleConstants.DELETE_CALENDAR, this, new ParameterEventArgs<System.Guid>(id));
			}
		}

		public IList<string> GetDistinction(OutlookSyncJalneLixCalendar entity)
		{
			// Only entity and Calendar are null-checked, so a non-null entity must carry a
			// non-null Entity. A blank subject gives an empty list.
			string subject = entity?.Entity.Calendar?.Subject;
			IList<string> distinction = new List<string>();
			if (!string.IsNullOrWhiteSpace(subject))
			{
				distinction.Add(subject);
			}
			return distinction;
		}
	}
}
