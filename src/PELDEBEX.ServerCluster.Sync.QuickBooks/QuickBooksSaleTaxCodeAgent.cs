/*
 * A plain data holder for one sales tax code. Each property reads and writes its own backing field
 * with no checks, so null, empty or duplicate codes are all accepted as given.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// One sales tax code. CreatedOn and ModifiedOn are non-nullable, so unset values read as
    /// DateTime.MinValue rather than null.
    /// </summary>
    public class QuickBooksSaleTaxCodeAgent
    {
        private string _id;
        private DateTime _createdOn;
        private DateTime _modifiedOn;
        private string _saleTaxCode;
        private bool _isTaxable;
        private bool _isActive;
        private string _desc;
        /// <summary>
        /// New codes start active, while IsTaxable starts false; a code built without setting it is
        /// treated as non-taxable.
        /// </summary>
        public QuickBooksSaleTaxCodeAgent()
        {
            this._isActive = true;
        }
        /// <summary>
        /// Id stays null until it is set, because the constructor does not take it.
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        public DateTime CreatedOn
        {
            get
            {
                return _createdOn;
            }

            set
            {
                _createdOn = value;
            }
        }

        /// <summary>
        /// Nothing in this class updates ModifiedOn when another property changes, so callers must
        /// set it themselves.
        /// </summary>
        public DateTime ModifiedOn
        {
            get
            {
                return _modifiedOn;
            }

            set
            {
                _modifiedOn = value;
            }
        }

        /// <summary>
        /// The code is stored exactly as given, with no trimming or case change.
        /// </summary>
        public string SaleTaxCode
        {
            get
            {
                return _saleTaxCode;
            }

            set
            {
                _saleTaxCode = value;
            }
        }

        /// <summary>
        /// IsTaxable is not derived from SaleTaxCode or Desc, so it must be set separately to match
        /// the code.
        /// </summary>
        public bool IsTaxable
        {
            get
            {
                return _isTaxable;
            }

            set
            {
                _isTaxable = value;
            }
        }

        /// <summary>
        /// The true set in the constructor is only a starting value, and a caller can set it back
        /// to false.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return _isActive;
            }

            set
            {
                _isActive = value;
            }
        }

        public string Desc
        {
            get
            {
                return _desc;
            }

            set
            {
                _desc = value;
            }
        }
    }
}
