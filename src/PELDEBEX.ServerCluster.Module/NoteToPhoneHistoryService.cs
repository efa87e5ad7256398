/*
 * Exposes NoteToPhoneHistory records via ObjectHistoryService; the constructor just forwards the
 * injected DAO to the base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class NoteToPhoneHistoryService : ObjectHistoryService<NoteToPhoneHistory>, INoteToPhoneHistoryService
    {

        public NoteToPhoneHistoryService(INoteToPhoneHistoryDao noteToPhoneHistoryDao):base(noteToPhoneHistoryDao)
        {
        }

        
    }
}
