/*
 * Specializes BaseQuickBooksEntity for the SDK Customer type and adds a list of custom fields.
 */
using Intuit.Ipp.Data;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{

    public class QuickBooksCustomer : BaseQuickBooksEntity<Customer>
    {

        #region Private Declarations

        private IList<QuickBooksCustomField> customFields;

        #endregion

        #region Constructor

        public QuickBooksCustomer()
            : base()
        {
            // Entity is created empty so it is not null after construction, while CustomFields
            // stays null until assigned.
            Entity = new Customer();
        }

        #endregion

        #region Public Properties

        public IList<QuickBooksCustomField> CustomFields
        {
            get { return customFields; }
            set { customFields = value; }
        }

        #endregion

    }

}
