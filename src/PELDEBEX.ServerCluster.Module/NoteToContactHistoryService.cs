/*
 * Exposes NoteToContactHistory records through the ObjectHistoryService base, adding no members
 * beyond a constructor that supplies the DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class NoteToContactHistoryService : ObjectHistoryService<NoteToContactHistory>, INoteToContactHistoryService
    {

        public NoteToContactHistoryService(INoteToContactHistoryDao noteToContactHistoryDao):base(noteToContactHistoryDao)
        {
        }

        
    }
}
