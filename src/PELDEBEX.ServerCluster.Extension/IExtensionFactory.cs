/*
 * Gives one access point to the extension DAOs for contacts, projects, companies, opportunities
 * and tasks, to their metadata lists, and to a generic schema update over any such list.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Extension
{
    public interface IExtensionFactory
    {
        IContactExtensionDao ContactExtensionDao { get; }

        IProjectExtensionDao ProjectExtensionDao { get; }

        ICompanyExtensionDao CompanyExtensionDao { get; }

        IOpportunityExtensionDao OpportunityExtensionDao { get; }

        ITaskExtensionDao TaskExtensionDao { get; }

        IList<ContactMeta> ContactMetas { get; }

        IList<CompanyMeta> CompanyMetas { get; }

        IList<ProjectMeta> ProjectMetas { get; }

        IList<OpportunityMeta> OpportunityMetas { get; }

        IList<TaskMeta> TaskMetas { get; }

        /// <summary>
        /// The constraint requires TEntity to derive from EntityMeta of itself, so each meta type
        /// passes its own type as the type argument.
        /// </summary>
        void UpdateExtensionSchema<TEntity>(IList<TEntity> metas)
            where TEntity : EntityMeta<TEntity>;
    }
}
