using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{

    // Customize code by adding to this file. Do not modify generated files since they will be overwritten.

    // Data access object for NoteToCalendar entity.
    // GeneratedByCode
    public class NoteToCalendarDao : @ObjectDao<NoteToCalendar>, INoteToCalendarDao
    {
        /// <summary>
        /// Calendar link storage is inherited from ObjectDao. The empty constructor exists so the
        /// container can create the class without arguments.
        /// </summary>
        public NoteToCalendarDao()
            : base()
        {
        }
    }
}
