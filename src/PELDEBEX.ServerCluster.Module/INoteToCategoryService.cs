/*
 * Declares create, read, update, delete and paged listing of note-to-category links, on top of
 * IObjectService.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public interface INoteToCategoryService : IObjectService
	{
		NoteToCategory Save(NoteToCategory noteToCategory);
		
		NoteToCategory Load(Guid id);
		
		NoteToCategory Get(Guid id);
		
		NoteToCategory Update(NoteToCategory noteToCategory);
		
		void Delete(NoteToCategory noteToCategory);
		
		void Delete(Guid id);
	
		/// <summary>
		/// Paging, sorting and filtering are all driven by the PageSortFilter argument.
		/// </summary>
		ListResponse<NoteToCategory> LoadAll(PageSortFilter pageSortFilter);
	}
}
