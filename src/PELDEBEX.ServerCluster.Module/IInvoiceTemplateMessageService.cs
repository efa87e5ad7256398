/*
 * Change notification for invoice templates, where OnChanged carries no argument saying what
 * changed.
 */
namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceTemplateMessageService {
		void OnChanged();
	}
}
