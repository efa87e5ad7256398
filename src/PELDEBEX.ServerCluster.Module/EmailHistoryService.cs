/*
 * Inherits all history logic from EntityHistoryService, handing it the injected email history DAO.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module {
	public class EmailHistoryService : EntityHistoryService<EmailHistory>, IEmailHistoryService {
		public EmailHistoryService(IEmailHistoryDao emailHistoryDao) : base(emailHistoryDao) {
		}
	}
}
