/*
 * Exposes the shared ObjectService for MessageTemplate through IMessageTemplateService and passes
 * the injected DAO to the base class.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public class MessageTemplateService: PELDEBEX.ServerCluster.Object.ObjectService<MessageTemplate>, IMessageTemplateService {
		
		public MessageTemplateService(IMessageTemplateDao messageTemplateDao) : base(messageTemplateDao) {
		}
	}
}
