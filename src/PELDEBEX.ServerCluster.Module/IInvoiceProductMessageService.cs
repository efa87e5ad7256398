/*
 * Change notification for invoice products, where OnChanged carries no argument saying what
 * changed.
 */
namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceProductMessageService {
		void OnChanged();
	}
}
