using Spring.Expressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>    
    /// This class implements the object that represents the WaybillDiscount header data access object.    
    /// </summary>    
    public class WordPressWaybillDiscountHeaderPairDao : ObjectDao<WordPressWaybillDiscountHeaderPair>, IWordPressWaybillDiscountHeaderPairDao
    {
        #region Constructors

		/// <summary>
		/// Default sorting from the base data access class applies, since none is set here.
		/// </summary>
		public WordPressWaybillDiscountHeaderPairDao()
        {
        }
        #endregion Constructors
    }
}
