/*
 * Exposes the shared ObjectHistoryDao data access for MessageTemplateHistory records through
 * IMessageTemplateHistoryDao and adds nothing of its own.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using Spring.Data.Core;

namespace PELDEBEX.ServerCluster.Module {
	public class MessageTemplateHistoryDao: PELDEBEX.ServerCluster.Object.ObjectHistoryDao<MessageTemplateHistory>, IMessageTemplateHistoryDao {
		
		public MessageTemplateHistoryDao() : base() {
		}
		
	}
}
