/*
 * Implements IMessageTemplateService by wrapping another IMessageTemplateService together with an
 * IObjectMessageService. Both are passed unchanged to the ObjectServiceProxy base class, and this
 * class adds no members of its own.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public class MessageTemplateServiceProxy:
		PELDEBEX.ServerCluster.Object.ObjectServiceProxy<MessageTemplate, IMessageTemplateService, PELDEBEX.ServerCluster.Object.IObjectMessageService>,
		IMessageTemplateService {
		
		public MessageTemplateServiceProxy(IMessageTemplateService messageTemplateService, PELDEBEX.ServerCluster.Object.IObjectMessageService objectMessageService) : base(messageTemplateService, objectMessageService) {}
		
	}
}
