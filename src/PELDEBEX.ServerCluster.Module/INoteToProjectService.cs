/*
 * Declares create, read, update, delete and paged listing of note-to-project links, on top of
 * IObjectService.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public interface INoteToProjectService : IObjectService
	{
		NoteToProject Save(NoteToProject noteToProject);
				
		NoteToProject Load(Guid id);
				
		NoteToProject Get(Guid id);
		
		NoteToProject Update(NoteToProject noteToProject);
		
		void Delete(NoteToProject noteToProject);
		
		void Delete(Guid id);
	
		/// <summary>
		/// Paging, sorting and filtering are all driven by the PageSortFilter argument.
		/// </summary>
		ListResponse<NoteToProject> LoadAll(PageSortFilter pageSortFilter);
	}
}
