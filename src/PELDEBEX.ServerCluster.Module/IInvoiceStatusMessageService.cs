/*
 * Change notification for invoice statuses, where OnChanged carries no argument saying what
 * changed.
 */
namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceStatusMessageService {
		void OnChanged();
	}
}
