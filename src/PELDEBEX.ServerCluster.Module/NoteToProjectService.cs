/*
 * Serves NoteToProject entities through ObjectService, adding nothing beyond a constructor that
 * passes the DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class NoteToProjectService : ObjectService<NoteToProject>, INoteToProjectService
    {
        public NoteToProjectService(INoteToProjectDao noteToProjectDao) : base(noteToProjectDao)
        {
        }
    }
}
