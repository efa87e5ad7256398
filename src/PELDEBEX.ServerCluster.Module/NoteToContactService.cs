/*
 * Serves NoteToContact entities via ObjectService and adds a read-only lookup of all entries for
 * one contact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class NoteToContactService : ObjectService<NoteToContact>, INoteToContactService
    {
        public NoteToContactService(INoteToContactDao noteToContactDao) : base(noteToContactDao)
        {
        }

        [Transaction(ReadOnly = true)]
        public IList<NoteToContact> LoadAllWithContactId(Guid contactId)
        {


            // Casts the inherited m_objectDao to reach GetQuery, so a DAO of another type throws
            // InvalidCastException; when nothing matches, the result is an empty list.
            return ((IObjectDao<NoteToContact, Guid>)m_objectDao).GetQuery().Where(p => p.ContactId == contactId).ToList();
            
        }
    }
}
