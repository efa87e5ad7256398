/*
 * Exposes NoteToInvoiceHistory records via ObjectHistoryService; its sole member, the constructor,
 * forwards the injected DAO to the base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class NoteToInvoiceHistoryService : ObjectHistoryService<NoteToInvoiceHistory>, INoteToInvoiceHistoryService
    {

        public NoteToInvoiceHistoryService(INoteToInvoiceHistoryDao noteToInvoiceHistoryDao):base(noteToInvoiceHistoryDao)
        {
        }

        
    }
}
