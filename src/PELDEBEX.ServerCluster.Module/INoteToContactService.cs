/*
 * Declares create, read, update, delete and paged listing of note-to-contact links, plus lookup by
 * contact.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public interface INoteToContactService : IObjectService
	{
		NoteToContact Save(NoteToContact noteToContact);
				
		NoteToContact Load(Guid id);
				
		NoteToContact Get(Guid id);
		
		NoteToContact Update(NoteToContact noteToContact);
		
		void Delete(NoteToContact noteToContact);
		
		void Delete(Guid id);
	
		ListResponse<NoteToContact> LoadAll(PageSortFilter pageSortFilter);

		/// <summary>
		/// Returns an unpaged IList for one contact id, unlike the filtered LoadAll.
		/// </summary>
		IList<NoteToContact> LoadAllWithContactId(Guid contactId);
	}
}
