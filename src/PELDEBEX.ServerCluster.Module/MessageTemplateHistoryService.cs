/*
 * Exposes the shared ObjectHistoryService for MessageTemplateHistory through
 * IMessageTemplateHistoryService. Its only work is to hand the injected history DAO to the base
 * class.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public class MessageTemplateHistoryService: PELDEBEX.ServerCluster.Object.ObjectHistoryService<MessageTemplateHistory>, IMessageTemplateHistoryService {
		
		public MessageTemplateHistoryService(IMessageTemplateHistoryDao messageTemplateHistoryDao) : base(messageTemplateHistoryDao) {
		}
	}
}
