using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    // Data access object for Note entity.
    // GeneratedByCode
    public class NoteDao : @EntityDao<Note>, INoteDao
    {
        /// <summary>
        /// All query and save logic comes from the EntityDao base. The constructor takes no
        /// arguments so the container can create the class.
        /// </summary>
        public NoteDao()
            : base()
        {
        }
    }
}
