/*
 * Email history storage is inherited entirely from ObjectHistoryDao<EmailHistory> and exposed as
 * IEmailHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public class EmailHistoryDao : ObjectHistoryDao<EmailHistory>, IEmailHistoryDao {
		public EmailHistoryDao() {
		}
	}
}
