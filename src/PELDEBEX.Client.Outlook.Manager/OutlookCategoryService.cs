/*
 * Binds the generic entity service to category types and passes the REST client to the base class.
 */
using PELDEBEX.Client.Outlook;

namespace PELDEBEX.Client.Outlook.Manager
{
    public class OutlookCategoryService : OutlookEntityService<OutlookCategory, OutlookCategoryHeader>, IOutlookCategoryService
    {
        /// <summary>
        /// Only this route name sets the category service apart from the other entity services.
        /// </summary>
        protected override string Route => "Category";

        public OutlookCategoryService(IRestApiService restApiService) : base(restApiService) { }
    }
}
