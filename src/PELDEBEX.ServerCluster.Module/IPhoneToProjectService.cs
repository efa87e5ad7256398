/*
 * Offers save, load, get, update and delete for PhoneToProject records, deleting by object or by
 * Guid, a paged LoadAll returning a ListResponse, and LoadAllWithProjectId returning a plain list
 * for one project id.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Common;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IPhoneToProjectService : IObjectService
    {     
        PhoneToProject Save(PhoneToProject phoneToProject);
   
        PhoneToProject Load(Guid id);
      
        PhoneToProject Get(Guid id);
        
        PhoneToProject Update(PhoneToProject phoneToProject);
        
        void Delete(PhoneToProject phoneToProject);
        
        void Delete(Guid id);

        ListResponse<PhoneToProject> LoadAll(PageSortFilter pageSortFilter);
        
        IList<PhoneToProject> LoadAllWithProjectId(Guid projectId);
    }
}
