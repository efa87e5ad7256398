using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	#region CalendarHistoryDao

	/// <summary>
	/// CalendarHistoryDAO
	/// </summary>
	public class CalendarHistoryDao : ObjectHistoryDao<CalendarHistory>, ICalendarHistoryDao
	{
		/// <summary>
		/// CalendarHistoryDao
		/// </summary>
		public CalendarHistoryDao()
			: base()
		{
		}
	}

	#endregion

}
