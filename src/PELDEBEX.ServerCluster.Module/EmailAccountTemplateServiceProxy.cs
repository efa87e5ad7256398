/*
 * Proxy for the email account template service, built on ObjectServiceProxy from the template
 * service and an object message service.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class EmailAccountTemplateServiceProxy : ObjectServiceProxy<EmailAccountTemplate, IEmailAccountTemplateService, IObjectMessageService>, IEmailAccountTemplateService
    {
        /// <summary>
        /// This is the same object passed to the base constructor. It is kept here to reach IsUsed
        /// and Update, which this class forwards unchanged without using the message service.
        /// </summary>
        private readonly IEmailAccountTemplateService m_emailAccountTemplateService;

        public EmailAccountTemplateServiceProxy(IEmailAccountTemplateService objectService, IObjectMessageService objectMessageService)
            : base(objectService, objectMessageService)
        {
            m_emailAccountTemplateService = objectService;
        }
        
        public bool IsUsed(Guid id)
        {
            return m_emailAccountTemplateService.IsUsed(id);
        }
        
        public UpdateBag<EmailAccountTemplate> Update(UpdateBag<EmailAccountTemplate> emailAccountTemplates)
        {
            return m_emailAccountTemplateService.Update(emailAccountTemplates);
        }
    }
}
