/*
 * Exposes the shared ObjectDao data access for MessageTemplate through IMessageTemplateDao and
 * adds no behaviour.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using Spring.Data.Core;

namespace PELDEBEX.ServerCluster.Module {
	public class MessageTemplateDao: PELDEBEX.ServerCluster.Object.ObjectDao<MessageTemplate>, IMessageTemplateDao {
		
		public MessageTemplateDao() : base() {
		}
		
	}
}
