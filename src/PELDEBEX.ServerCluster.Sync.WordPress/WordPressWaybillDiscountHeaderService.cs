/*
 * Supplies WordPress waybill discount sync headers keyed by long id, with both loads forwarded to
 * the same discount service's LoadAllHeader overloads. A header's distinctions are its name alone.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressWaybillDiscountHeaderService : WordPressEntityHeaderService<WordPressWaybillDiscountSyncHeader>, IWordPressWaybillDiscountSyncHeaderService
	{
		private readonly IJalneLixWordPressWaybillDiscountService _jalneLixWordPressWaybillDiscountService;
		
		public WordPressWaybillDiscountHeaderService(IJalneLixWordPressWaybillDiscountService jalneLixWordPressWaybillDiscountService)
		{
			_jalneLixWordPressWaybillDiscountService = jalneLixWordPressWaybillDiscountService;
		}

	    /// <summary>
	    /// Forwards the id list unchanged and returns what the service yields.
	    /// </summary>
	    public override IDictionary<long, WordPressWaybillDiscountSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressWaybillDiscountService.LoadAllHeader(idList);
        }

	    /// <summary>
	    /// One element, the header's Name; a null Name becomes a null entry in the list.
	    /// </summary>
	    public override IList<string> GetDistinctions(WordPressWaybillDiscountSyncHeader entityHeader)
		{
			return new List<string>
			{
			       entityHeader.Name,
			};
		}

        /// <summary>
        /// Loads by change time through the lastSync overload of the same service.
        /// </summary>
        public override IDictionary<long, WordPressWaybillDiscountSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressWaybillDiscountService.LoadAllHeader(lastSync);
        }
	}
}
