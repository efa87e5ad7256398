/*
 * Declares create, read, update, delete and paged listing of note-to-company links, plus lookup by
 * company.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public interface INoteToCompanyService : IObjectService
	{
		NoteToCompany Save(NoteToCompany noteToCompany);
				
		NoteToCompany Load(Guid id);
				
		NoteToCompany Get(Guid id);
		
		NoteToCompany Update(NoteToCompany noteToCompany);
		
		void Delete(NoteToCompany noteToCompany);
		
		void Delete(Guid id);
	
		ListResponse<NoteToCompany> LoadAll(PageSortFilter pageSortFilter);

		/// <summary>
		/// Returns an unpaged IList for one company id, unlike the filtered LoadAll.
		/// </summary>
		IList<NoteToCompany> LoadAllWithCompanyId(Guid companyId);
	}
}
