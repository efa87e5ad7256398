using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Utils;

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
