/*
 * Exposes NoteToEmailHistory records via ObjectHistoryService; the constructor only forwards the
 * injected DAO to the base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class NoteToEmailHistoryService : ObjectHistoryService<NoteToEmailHistory>, INoteToEmailHistoryService
    {

        public NoteToEmailHistoryService(INoteToEmailHistoryDao noteToEmailHistoryDao):base(noteToEmailHistoryDao)
        {
        }

        
    }
}
