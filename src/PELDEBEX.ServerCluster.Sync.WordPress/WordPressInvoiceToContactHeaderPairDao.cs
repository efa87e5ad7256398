/*
 * Spring repository that gives WordPress link header pairs generic ObjectDao storage and adds no
 * members.
 */
using Spring.Stereotype;
using PELDEBEX.ServerCluster.Object;

// ReSharper disable once CheckNamespace
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Repository]
	public class WordPressInvoiceToContactHeaderPairDao : ObjectDao<WordPressInvoiceToContactHeaderPair>,
				IWordPressInvoiceToContactHeaderPairDao
	{
	}
}
