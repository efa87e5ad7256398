namespace PELDEBEX.ServerCluster.Module
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Linq.Expressions;
	using PELDEBEX.ServerCluster.Entity;
	using PELDEBEX.ServerCluster.Object;
	using PELDEBEX.Utils.Common;
	using Spring.Transaction.Interceptor;

	#endregion

	/// <summary>
	/// Builds sync headers for meetings, either by change time or by id, optionally limited to one
	/// owner.
	/// </summary>
	public class CalendarSyncHeaderService : ICalendarSyncHeaderService
	{
		#region Fields

		private readonly ICalendarDao calendarDao;

		#endregion

		#region Properties
		/// <summary>
		/// This is an expression rather than a delegate so the query provider can translate the
		/// projection into the query. LastUpdate is taken from the row Timestamp.
		/// </summary>
		protected Expression<Func<Calendar, CalendarSyncHeader>> ObjectToSyncHeader
		{
			get
			{
				return calendar => new CalendarSyncHeader
				{
					Id = calendar.Id,
					Subject = calendar.Subject,
					StartTime = calendar.StartTime,
					EndTime = calendar.EndTime,
					AllDay = calendar.AllDay,
					OutlookUID = calendar.OutlookUID,
					IsRemoved = calendar.IsRemoved,
					LastUpdate = calendar.Timestamp
				};
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of CalendarSyncHeaderService type, with the specified
		/// DAO object to perform actual CRUD tasks on Calendar entities.
		/// </summary>
		/// <param name="calendarDao">DAO type which
		/// encapsulates CRUD operations of the domain type Calendar.</param>
		public CalendarSyncHeaderService(ICalendarDao calendarDao)
		{
			this.calendarDao = calendarDao;
		}

		#endregion

		#region IEntityHeaderService<CalendarSyncHeader> Members

		/// <summary>
		/// Loads calendar meeting and calendar meeting ids that have been updated
		/// since the last time the user logged on.
		/// For each of the updated exceptional meetings, their recurring meeting is loaded as well
		/// and stamped with the latest update of its exceptions.
		/// </summary>
		/// <param name="userId">user's Id</param>
		/// <param name="lastSyncedDateTime">time from which to load updates</param>
		/// <returns>dictionary of IDs with their last updated time-stamp</returns>
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, CalendarSyncHeader> LoadAll(Guid userId, System.DateTime lastSyncedDateTime)
		{
			// Exception and instance rows are never returned directly. A change to one of them
			// shows up only through its series header.
			var syncUpdateCalendarIds = calendarDao.GetQuery<Calendar>()
				.Where(calendar => calendar.OwnerId == userId 
					&& calendar.Timestamp >= lastSyncedDateTime
					&& calendar.RecurrenceType != (int)RecurrenceType.ChangedOccurrence 
					&& calendar.RecurrenceType != (int)RecurrenceType.Occurrence)
					.Select(ObjectToSyncHeader)
					.ToDictionary(calendar => calendar.Id);

			var updatedOccurrences = calendarDao.GetQuery<Calendar>()
				.Where(calendar => calendar.OwnerId == userId 
					&& calendar.Timestamp >= lastSyncedDateTime
					&& (calendar.RecurrenceType == (int)RecurrenceType.ChangedOccurrence || calendar.RecurrenceType == (int)RecurrenceType.Occurrence));

			// This is a deferred query that is embedded as a subquery in the Contains below. It is
			// not run on its own.
			var updatedCalendarForBackwardCompatibility = updatedOccurrences
					.Select(calendar => calendar.RecurrenceId);

			var updatedExceptionCalendar = calendarDao.GetQuery<Calendar>()
				.Where(calendar => calendar.OwnerId == userId
						&& calendar.RecurrenceType != (int)RecurrenceType.ChangedOccurrence
						&& calendar.RecurrenceType != (int)RecurrenceType.Occurrence
						&& updatedCalendarForBackwardCompatibility.Contains(calendar.RecurrenceId))
				.Select(calendar => new
				{
					calendar.Id,
					calendar.IsRemoved,
					TimeStamp = calendar.Timestamp,
					calendar.RecurrenceId
				}).ToLookup(arg => arg.RecurrenceId);

			// Merge
			var updatedRecurringCalendar = updatedOccurrences
				.Select(calendar => new
				{
					calendar.RecurrenceId,
					TimeStamp = calendar.Timestamp
				}).ToList();

			foreach (var recurrenceCalendar in updatedRecurringCalendar)
			{
				// The lookup is keyed by RecurrenceId, so this finds the series row that shares
				// the changed occurrence's RecurrenceId. Only the first such row is used.
				if (updatedExceptionCalendar.Contains(recurrenceCalendar.RecurrenceId))
				{
					var updatedException = updatedExceptionCalendar[recurrenceCalendar.RecurrenceId].FirstOrDefault();

					if (updatedException != null)
					{
						CalendarSyncHeader calendarSyncHeader;
						// A series that changed itself is already here with its full header and is
						// only re-stamped. Otherwise a minimal header is added, carrying just the
						// id, removal flag and timestamp, with no subject or times.
						if (!syncUpdateCalendarIds.TryGetValue(updatedException.Id, out calendarSyncHeader))
						{
							calendarSyncHeader = new CalendarSyncHeader
							{
								Id = updatedException.Id,
								IsRemoved = updatedException.IsRemoved,
								LastUpdate = updatedException.TimeStamp
							};
							syncUpdateCalendarIds[calendarSyncHeader.Id] = calendarSyncHeader;
						}
						// update the recurring meeting's time-stamp since one of its occurrences has been updated
						if (calendarSyncHeader.LastUpdate < recurrenceCalendar.TimeStamp)
						{
							calendarSyncHeader.LastUpdate = recurrenceCalendar.TimeStamp;
						}
					}
				}
			}

			return syncUpdateCalendarIds;
		}

		/// <summary>
		/// Gets Sync Calendar Header for specified ids
		/// </summary>
		/// <param name="userId">user's Id</param>
		/// <param name="idList">Id of calendars</param>
		/// <returns>IList of sync calendar headers</returns>
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, CalendarSyncHeader> LoadAll(Guid userId, IList<Guid> idList)
		{
			IDictionary<Guid, CalendarSyncHeader> updatedCalendars = new Dictionary<Guid, CalendarSyncHeader>();

			// Ids are queried in batches of 2000 to bound the size of the id list in each query.
			// For example, 4500 ids give three queries of 2000, 2000 and 500.
			const int queryBatchSize = 2000;
			var idSetList = idList.Split(queryBatchSize);
			foreach (var idSet in idSetList)
			{
				var query = calendarDao.GetQuery<Calendar>();
				foreach (var calendarSyncHeader in query.Where(calendar => calendar.OwnerId == userId
						&& idSet.Contains(calendar.Id)).Select(ObjectToSyncHeader))
				{
					// The indexer is used instead of Add, so an id that appears in more than one
					// batch overwrites its entry instead of throwing.
					updatedCalendars[calendarSyncHeader.Id] = calendarSyncHeader;
				}
			}

			return updatedCalendars;
		}

		/// <summary>
		/// Loads calendar meeting and calendar meeting ids that have been updated
		/// since the last time the user logged on.
		/// </summary>
		/// <remarks>
		/// This method is new method for the Sync Service, open for changing.
		/// </remarks>
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, CalendarSyncHeader> LoadAll(System.DateTime lastSyncedDateTime)
		{
			// ToDictionary throws if two rows share an Id. This overload applies no owner filter.
			return calendarDao.GetQuery().Where(calendar => calendar.Timestamp >= lastSyncedDateTime)
				.Select(ObjectToSyncHeader).ToDictionary(calendar => calendar.Id);
		}

		/// <summary>
		/// Gets Sync Calendar Header for specified ids
		/// </summary>
		/// <param name="idList">Id of calendars</param>
		/// <returns>IList of sync calendar headers</returns>
		/// <remarks>
		/// This method is new method for the Sync Service, open for changing.
		/// </remarks>
		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, CalendarSyncHeader> LoadAll(IList<Guid> idList)
		{
			IDictionary<Guid, CalendarSyncHeader> updatedCalendars = new Dictionary<Guid, CalendarSyncHeader>();

			const int queryBatchSize = 2000;
			var idSetList = idList.Split(queryBatchSize);
			foreach (var idSet in idSetList)
			{
				// Unlike the owner overload, this call does not restrict results to one owner.
				var query = calendarDao.GetQuery();
				foreach (var calendarSyncHeader in query.Where(calendar => idSet.Contains(calendar.Id))
					.Select(ObjectToSyncHeader))
				{
					updatedCalendars[calendarSyncHeader.Id] = calendarSyncHeader;
				}
			}

			return updatedCalendars;
		}

		#endregion
	}
}
