/*
 * Declares create, read, update, delete and paged listing of note-to-document links, on top of
 * IObjectService.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public interface INoteToDocumentService : IObjectService
	{
		NoteToDocument Save(NoteToDocument noteToDocument);
				
		NoteToDocument Load(Guid id);
				
		NoteToDocument Get(Guid id);
		
		NoteToDocument Update(NoteToDocument noteToDocument);
		
		void Delete(NoteToDocument noteToDocument);
		
		void Delete(Guid id);
	
		/// <summary>
		/// Paging, sorting and filtering are all driven by the PageSortFilter argument.
		/// </summary>
		ListResponse<NoteToDocument> LoadAll(PageSortFilter pageSortFilter);
	}
}
