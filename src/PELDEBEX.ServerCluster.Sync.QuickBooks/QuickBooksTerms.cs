using System;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// One class carries both kinds of payment terms, and TermsType decides which group of day
    /// fields applies; the fields of the other group stay at their default of zero.
    /// </summary>
    [Serializable]
    public class QuickBooksTerms
    {
        //Standard term
        private string _name;
        /// <summary>
        /// No property here checks a value, so negative day counts or a day of the month past the
        /// month's end pass through unchanged.
        /// </summary>
        private bool _isActive;

        /// <summary>
        /// Read this before the day fields, because NetDueInDays and DiscountIfPaidWithinDays
        /// belong to standard terms, while the three day-of-month fields belong to date-driven
        /// terms.
        /// </summary>
        private TermsType _termsType;

        /// <summary>
        /// Net due in days
        /// </summary>
        private int _netDueInDays;
        /// <summary>
        /// Discount if paid within days
        /// </summary>
        private int _discountIfPaidWithinDays;

        /// <summary>
        /// Net due before the date of the month
        /// </summary>
        private int _netDueBeforeTheDayOfTheMonth;
        /// <summary>
        /// Due next month if issued within days
        /// </summary>
        private int _dueTheNextMonthIfIssuedWithinDays;
        /// <summary>
        /// Discount if paid before the date of the month
        /// </summary>
        private int _discountIfPaidBeforeTheDayOfMonth;

        /// <summary>
        /// Discount percentage
        /// </summary>
        private decimal _discountPercentage;

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// IsActive
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }
        /// <summary>
        /// StandardTerms or DateDrivenTerms
        /// </summary>
        public TermsType TermsType
        {
            get { return _termsType; }
            set { _termsType = value; }
        }


        /// <summary>
        /// Standard term specific property for net pay day.
        /// </summary>
        public int NetDueInDays
        {
            get { return _netDueInDays; }
            set { _netDueInDays = value; }
        }
        /// <summary>
        /// Standard term specific property for payment discount.
        /// </summary>
        public int DiscountIfPaidWithinDays
        {
            get { return _discountIfPaidWithinDays; }
            set { _discountIfPaidWithinDays = value; }
        }

        /// <summary>
        /// Date driven term specific property for net pay day.
        /// </summary>
        public int NetDueBeforeTheDayOfTheMonth
        {
            get { return _netDueBeforeTheDayOfTheMonth; }
            set { _netDueBeforeTheDayOfTheMonth = value; }
        }
        /// <summary>
        /// Date driven term specific property for pay day overdue setting.
        /// </summary>
        public int DueTheNextMonthIfIssuedWithinDays
        {
            get { return _dueTheNextMonthIfIssuedWithinDays; }
            set { _dueTheNextMonthIfIssuedWithinDays = value; }
        }
        /// <summary>
        /// Date driven term specific property for payment discount.
        /// </summary>
        public int DiscountIfPaidBeforeTheDayOfMonth
        {
            get { return _discountIfPaidBeforeTheDayOfMonth; }
            set { _discountIfPaidBeforeTheDayOfMonth = value; }
        }

        /// <summary>
        /// Discount percentage property for both term types.
        /// </summary>
        public decimal DiscountPercentage
        {
            get { return _discountPercentage; }
            set { _discountPercentage = value; }
        }
    }
}
