using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	#region CalendarHistoryService

	/// <summary>
	/// CalendarHistoryService
	/// </summary>
	public class CalendarHistoryService : ObjectHistoryService<CalendarHistory>, ICalendarHistoryService
	{
		/// <summary>
		/// CalendarHistoryService
		/// </summary>
		public CalendarHistoryService(ICalendarHistoryDao calendarHistoryDao)
			: base(calendarHistoryDao)
		{
		}
	}

	#endregion

}
