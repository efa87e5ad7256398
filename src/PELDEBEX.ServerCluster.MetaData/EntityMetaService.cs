using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.MetaData
{
    /// <summary>
    /// The custom field definitions of one record type; LoadAll(false) leaves out the removed ones.
    /// </summary>
    public abstract class EntityMetaService<TMeta> : ObjectService<TMeta> where TMeta : EntityMeta<TMeta>
    {
        protected EntityMetaService(IObjectDao metaDao) : base(metaDao)
        {
        }

        [Transaction(ReadOnly = true)]
        public virtual IList<TMeta> LoadAll(bool includeRemoved)
        {
            return includeRemoved ? LoadAll() : m_objectDao.GetQuery().Where(e => !e.IsRemoved).ToList();
        }
    }

    public interface IContactMetaService : IObjectService<ContactMeta>
    {
        IList<ContactMeta> LoadAll(bool includeRemoved);
    }

    public class ContactMetaService : EntityMetaService<ContactMeta>, IContactMetaService
    {
        public ContactMetaService(IObjectDao contactMetaDao) : base(contactMetaDao)
        {
        }
    }

    public interface ICompanyMetaService : IObjectService<CompanyMeta>
    {
        IList<CompanyMeta> LoadAll(bool includeRemoved);
    }

    public class CompanyMetaService : EntityMetaService<CompanyMeta>, ICompanyMetaService
    {
        public CompanyMetaService(IObjectDao companyMetaDao) : base(companyMetaDao)
        {
        }
    }

    public interface IProjectMetaService : IObjectService<ProjectMeta>
    {
        IList<ProjectMeta> LoadAll(bool includeRemoved);
    }

    public class ProjectMetaService : EntityMetaService<ProjectMeta>, IProjectMetaService
    {
        public ProjectMetaService(IObjectDao projectMetaDao) : base(projectMetaDao)
        {
        }
    }

    public interface IOpportunityMetaService : IObjectService<OpportunityMeta>
    {
        IList<OpportunityMeta> LoadAll(bool includeRemoved);
    }

    public class OpportunityMetaService : EntityMetaService<OpportunityMeta>, IOpportunityMetaService
    {
        public OpportunityMetaService(IObjectDao opportunityMetaDao) : base(opportunityMetaDao)
        {
        }
    }

    public interface ITaskMetaService : IObjectService<TaskMeta>
    {
        IList<TaskMeta> LoadAll(bool includeRemoved);
    }

    public class TaskMetaService : EntityMetaService<TaskMeta>, ITaskMetaService
    {
        public TaskMetaService(IObjectDao taskMetaDao) : base(taskMetaDao)
        {
        }
    }
}
