/*
 * Holds six show/hide flags and a count of decimal digits for quantities as settable properties.
 * Each is marked DataMember, so data-contract serialization carries all seven. There is no Equals
 * override, so two instances compare by reference, not by their settings.
 */
namespace PELDEBEX.ServerCluster.Module
{
    #region Refs
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;
    #endregion

    /// <summary>
    /// Display options for rendering an invoice template.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvoiceTemplateSetting
    {
        /// <summary>
        /// Every flag starts false and the digit count starts at 0 on a new instance, since no
        /// constructor or initializer sets them.
        /// </summary>
        private bool _showLogo;

        private bool _showPaidLogo;

        private bool _showShippingTo;

        private bool _showComment;

        private bool _showPaymentHistory;

        private bool _showSignature;

        private int _quantityDecimalDigits;

        /// <summary>
        /// Each property is a pass-through to its backing field, with no validation and no change
        /// notification.
        /// </summary>
        [DataMember]
        public bool ShowLogo
        {
            get
            {
                return this._showLogo;
            }

            set
            {
                this._showLogo = value;
            }
        }

        [DataMember]
        public bool ShowPaidLogo
        {
            get
            {
                return this._showPaidLogo;
            }

            set
            {
                this._showPaidLogo = value;
            }
        }

        [DataMember]
        public bool ShowShippingTo
        {
            get
            {
                return this._showShippingTo;
            }

            set
            {
                this._showShippingTo = value;
            }
        }

        [DataMember]
        public bool ShowComment
        {
            get
            {
                return this._showComment;
            }

            set
            {
                this._showComment = value;
            }
        }

        [DataMember]
        public bool ShowPaymentHistory
        {
            get
            {
                return this._showPaymentHistory;
            }

            set
            {
                this._showPaymentHistory = value;
            }
        }

        [DataMember]
        public bool ShowSignature
        {
            get
            {
                return this._showSignature;
            }

            set
            {
                this._showSignature = value;
            }
        }

        /// <summary>
        /// Stored as given: the setter has no range check, so zero, negative or very large counts
        /// pass through unchanged.
        /// </summary>
        [DataMember]
        public int QuantityDecimalDigits
        {
            get
            {
                return this._quantityDecimalDigits;
            }

            set
            {
                this._quantityDecimalDigits = value;
            }
        }
    }
}
