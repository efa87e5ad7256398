using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
	#region CalendarDao

	/// <summary>
	/// CalendarDAO
	/// </summary>
	public class CalendarDao : EntityDao<Calendar>, ICalendarDao
	{
		/// <summary>
		/// CalendarDao
		/// </summary>
		public CalendarDao()
			: base()
		{
		}
	}

	#endregion

}
