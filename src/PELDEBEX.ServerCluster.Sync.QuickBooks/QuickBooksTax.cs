/*
 * Serializable holder for one tax code entry: code, description, active and taxable flags, and
 * decimal rates for purchases and sales, all plain get/set with no checks.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [Serializable]
    public class QuickBooksTax
    {
        private string _taxCode;
        private string _description;
        /// <summary>
        /// A negative flag: true means inactive, and a new instance defaults to false, which is
        /// active.
        /// </summary>
        private bool _isInActive;
        private bool _isTaxable;
        /// <summary>
        /// Both rates default to 0 and accept any decimal, including negatives.
        /// </summary>
        private decimal _taxForPurchases;
        private decimal _taxForSales;

        public string TaxCode
        {
            get { return _taxCode; }
            set { _taxCode = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public bool IsInActive
        {
            get { return _isInActive; }
            set { _isInActive = value; }
        }
        public bool IsTaxable
        {
            get { return _isTaxable; }
            set { _isTaxable = value; }
        }
        public decimal TaxForPurchases
        {
            get { return _taxForPurchases; }
            set { _taxForPurchases = value; }
        }
        public decimal TaxForSales
        {
            get { return _taxForSales; }
            set { _taxForSales = value; }
        }
    }
}
