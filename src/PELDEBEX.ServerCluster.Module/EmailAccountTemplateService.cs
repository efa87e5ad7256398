/*
 * Stores and loads EmailAccountTemplate objects through the inherited object DAO. LoadAll returns
 * the templates sorted by OrderIndex. Update applies a batch of changes and answers with the
 * reloaded list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using Spring.Transaction;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    public class EmailAccountTemplateService : ObjectService<EmailAccountTemplate>, IEmailAccountTemplateService
    {
        public EmailAccountTemplateService(IObjectDao emailAccountTemplateDao)
            : base(emailAccountTemplateDao)
        {

        }
        
        public override IList<EmailAccountTemplate> LoadAll()
        {
            return m_objectDao.GetQuery().OrderBy(m => m.OrderIndex).ToList();
        }

        public bool IsUsed(Guid id)
        {
            return false;
        }
        
        /// <summary>
        /// Deletes run first, then saves of new items, then updates. The returned bag is built from
        /// a fresh LoadAll, so the caller gets the stored templates in OrderIndex order rather than
        /// its own lists.
        /// </summary>
        public UpdateBag<EmailAccountTemplate> Update(UpdateBag<EmailAccountTemplate> emailAccountTemplates)
        {
            foreach (var objectBase in emailAccountTemplates.DeleteList)
            {
                m_objectDao.Delete(objectBase);
            }
            foreach (var objectBase in emailAccountTemplates.AddList)
            {
                m_objectDao.Save(objectBase);
            }
            foreach (var objectBase in emailAccountTemplates.UpdateList)
            {
                m_objectDao.Update(objectBase);
            }

            return new UpdateBag<EmailAccountTemplate>(LoadAll());
        }
    }
}
