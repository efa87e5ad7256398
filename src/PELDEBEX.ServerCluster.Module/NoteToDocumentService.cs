/*
 * Serves NoteToDocument entities through ObjectService, adding nothing beyond a constructor that
 * passes the DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class NoteToDocumentService : ObjectService<NoteToDocument>, INoteToDocumentService
    {
        public NoteToDocumentService(INoteToDocumentDao noteToDocumentDao) : base(noteToDocumentDao)
        {
        }
    }
}
