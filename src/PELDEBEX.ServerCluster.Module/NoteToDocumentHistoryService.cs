/*
 * Exposes NoteToDocumentHistory records through the ObjectHistoryService base; its only member is
 * a constructor passing the DAO upward.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class NoteToDocumentHistoryService : ObjectHistoryService<NoteToDocumentHistory>, INoteToDocumentHistoryService
    {

        public NoteToDocumentHistoryService(INoteToDocumentHistoryDao noteToDocumentHistoryDao):base(noteToDocumentHistoryDao)
        {
        }

        
    }
}
