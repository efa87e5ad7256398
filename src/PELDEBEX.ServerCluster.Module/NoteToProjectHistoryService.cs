/*
 * Exposes NoteToProjectHistory records via ObjectHistoryService; its sole member, the constructor,
 * forwards the injected DAO to the base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class NoteToProjectHistoryService : ObjectHistoryService<NoteToProjectHistory>, INoteToProjectHistoryService
    {

        public NoteToProjectHistoryService(INoteToProjectHistoryDao noteToProjectHistoryDao):base(noteToProjectHistoryDao)
        {
        }

        
    }
}
