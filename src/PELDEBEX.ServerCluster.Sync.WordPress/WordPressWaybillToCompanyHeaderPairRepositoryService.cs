namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	///  The repository service of <see cref="WordPressWaybillToCompanyHeaderPair"/> in WordPress.
	/// </summary>
	public class WordPressWaybillToCompanyHeaderPairRepositoryService :
		WordPressEntityHeaderPairRepositoryService<WordPressWaybillToCompanyHeaderPair>, IWordPressWaybillToCompanyHeaderPairRepositoryService
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WordPressWaybillToCompanyHeaderPairRepositoryService"/> class.
		/// </summary>
		/// <param name="wordPressWaybillToCompanyHeaderPairDao">
		/// The wordPressWaybillToCompanyHeaderPairDao<see cref="WordPressWaybillToCompanyHeaderPair"/>.
		/// </param>
		public WordPressWaybillToCompanyHeaderPairRepositoryService(IWordPressWaybillToCompanyHeaderPairDao wordPressWaybillToCompanyHeaderPairDao) : base(wordPressWaybillToCompanyHeaderPairDao)
		{
		}
	}
}
