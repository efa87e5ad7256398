/*
 * Email data access is inherited entirely from EntityDao<Email> and exposed through IEmailDao.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module {
	public class EmailDao : EntityDao<Email>, IEmailDao {
		public EmailDao() {
		}
	}
}
