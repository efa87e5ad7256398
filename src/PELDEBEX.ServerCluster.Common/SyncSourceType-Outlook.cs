/*
 * Defines two enumerations: where a message comes from, and what kind of Word template it is.
 */
namespace PELDEBEX.ServerCluster.Common {
	public enum MessageSource {
		Server,
		Client
	}

	public enum MSWordTemplateType {
		Memo,
		BulkEmail
	}

}
