/*
 * Adds to the template object service a check whether a template id is in use, and batched
 * updates.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IEmailAccountTemplateService : IObjectService<EmailAccountTemplate>
    {
        Boolean IsUsed(Guid id);
        UpdateBag<EmailAccountTemplate> Update(UpdateBag<EmailAccountTemplate> emailAccountTemplates);
    }
}
