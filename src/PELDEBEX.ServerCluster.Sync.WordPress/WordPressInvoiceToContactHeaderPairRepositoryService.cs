namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Stores the pairing between JalneLix link ids and WordPress link ids. All of its behaviour
	/// comes from the generic base.
	/// </summary>
	public class WordPressInvoiceToContactHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<
		WordPressInvoiceToContactHeaderPair>, IWordPressInvoiceToContactHeaderPairRepositoryService
	{
		public WordPressInvoiceToContactHeaderPairRepositoryService(IWordPressInvoiceToContactHeaderPairDao
			wordPressInvoiceToContactHeaderPairDao) : base(wordPressInvoiceToContactHeaderPairDao)
		{
		}
	}
}
