using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    #region FieldProperty Class
    /// <summary>
    /// Specifically holds a single field property and relevant information.
    /// </summary>
    public class FieldProperty
    {
        #region Private Data members
        private string _fieldPropertyName;
        private string _fieldName;
        private bool _isCustomField;
        #endregion

        #region Public Interface
        /// <summary>
        /// Property name
        /// </summary>
        public string FieldPropertyName
        {
            get { return _fieldPropertyName; }
            set { _fieldPropertyName = value; }
        }
        /// <summary>
        /// Field name
        /// </summary>
        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }
        /// <summary>
        /// Whether it is a custom field.
        /// </summary>
        public bool IsCustomField
        {
            get { return _isCustomField; }
            set { _isCustomField = value; }
        }
        #endregion
    }
    #endregion

    #region QuickBooksFieldPair Mapping Class
    /// <summary>
    /// A generic class specifically to hold single field mapping info.
    /// </summary>
    public class QuickBooksFieldPair
    {
        #region Private data members
        /// <summary>
        /// The setters below keep the raw string and derive the parsed list and data format from
        /// it, so callers should set JalneLixValues or QuickBooksValues and never write the derived
        /// fields.
        /// </summary>
        private string _originalJalneLixValues;
        private string _originalQuickBooksValues;
        private string _name;
        private IList<string> _jalneLixValuesList;
        private string _jalneLixDataFormat;
        private IList<string> _quickBooksValuesList;
        private string _quickBooksDataFormat;
        #endregion

        #region Public Interface
        /// <summary>
        /// An unique Name of the entity covering entity group and one member name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// JalneLix Values
        /// </summary>
        public string JalneLixValues
        {
            get { return _originalJalneLixValues; }
            // Setting this value recomputes JalneLixProperties and JalneLixDataFormat at once, so
            // they always match the latest raw string; the derived setters are private for that
            // reason.
            set
            {
                _originalJalneLixValues = value;
                JalneLixProperties = RegexUtils.AnalyzePatternString(value, Delimiter.RegexPatternStringForPropertyEntity);
                // Each match of the property pattern is replaced with the single quote escape, and
                // that escape is also added at both ends, which gives a format whose quoted gaps
                // line up in order with JalneLixProperties.
                JalneLixDataFormat =
                    Delimiter.SingleQuotesEscapeSequenceForRegex +
                    Regex.Replace((value), Delimiter.RegexPatternStringForPropertyEntity, Delimiter.SingleQuotesEscapeSequenceForRegex) +
                    Delimiter.SingleQuotesEscapeSequenceForRegex;
            }
        }
        /// <summary>
        /// QuickBooks Values
        /// </summary>
        public string QuickBooksValues
        {
            get { return _originalQuickBooksValues; }
            // This works the same way as JalneLixValues for the QuickBooks side, so both sides are
            // parsed with the same pattern and their placeholders can be paired by position.
            set
            {
                _originalQuickBooksValues = value;
                QuickBooksProperties = RegexUtils.AnalyzePatternString(value, Delimiter.RegexPatternStringForPropertyEntity);
                // The leading and trailing escapes are added even when the value has no
                // placeholders, so the format is never just the bare replaced text.
                QuickBooksDataFormat =
                    Delimiter.SingleQuotesEscapeSequenceForRegex +
                    Regex.Replace((value), Delimiter.RegexPatternStringForPropertyEntity, Delimiter.SingleQuotesEscapeSequenceForRegex) +
                    Delimiter.SingleQuotesEscapeSequenceForRegex;
            }
        }
        /// <summary>
        /// Unenacpsulated JalneLix variable list
        /// </summary>
        public IList<string> JalneLixProperties
        {
            get { return _jalneLixValuesList; }
            private set { _jalneLixValuesList = value; }
        }
        /// <summary>
        /// Processed JalneLix variable list
        /// </summary>
        public string JalneLixDataFormat
        {
            get { return _jalneLixDataFormat; }
            private set { _jalneLixDataFormat = value; }
        }
        /// <summary>
        /// Unenacpsulated QuickBooks variable list
        /// </summary>
        public IList<string> QuickBooksProperties
        {
            get { return _quickBooksValuesList; }
            private set { _quickBooksValuesList = value; }
        }
        /// <summary>
        /// Processed QuickBooks variable list
        /// </summary>
        public string QuickBooksDataFormat
        {
            get { return _quickBooksDataFormat; }
            private set { _quickBooksDataFormat = value; }
        }
        #endregion
    }
    #endregion

    #region QuickBooksCustomerMapping Class
    /// <summary>
    /// The mapping between Entity object and QB customer object.
    /// </summary>
    public class QuickBooksCustomerMapping
    {
        #region private members
        private CustomerMappingType _customerMappingType;
        private IDictionary<string, FieldProperty> _jalnelixFieldPropertyDictionary;
        private IDictionary<string, FieldProperty> _quickBooksFieldPropertyDictionary;
        private IDictionary<string, QuickBooksFieldPair> _quickBooksFieldMappingDictionary;
        #endregion

        #region Public Interface

        #region Public Properties
        /// <summary>
        /// Customer mapping type
        /// </summary>
        public CustomerMappingType MappingType
        {
            get { return _customerMappingType; }
            set { _customerMappingType = value; }
        }
        /// <summary>
        /// A dictionary of Jalnelix field property, key= property name using a specified pattern, value= a field property
        /// </summary>
        public IDictionary<string, FieldProperty> JalneLixFieldPropertyDictionary
        {
            get { return _jalnelixFieldPropertyDictionary; }
            set { _jalnelixFieldPropertyDictionary = value; }
        }
        /// <summary>
        /// A dictionary of QuickBooks field property, key= property name using a specified pattern, value= a field property
        /// </summary>
        public IDictionary<string, FieldProperty> QuickBooksFieldPropertyDictionary
        {
            get { return _quickBooksFieldPropertyDictionary; }
            set { _quickBooksFieldPropertyDictionary = value; }
        }
        /// <summary>
        /// Jalnelix/QB field property relationship dictionary. key= name property name using a specific pattern, value= a field relationship pair
        /// </summary>
        public IDictionary<string, QuickBooksFieldPair> QuickBooksFieldMappingDictionary
        {
            get { return _quickBooksFieldMappingDictionary; }
            set { _quickBooksFieldMappingDictionary = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates an instance of the customer mapping
        /// </summary>
        public QuickBooksCustomerMapping()
        {
            // All three dictionaries are created here, so a new mapping starts empty but never
            // null; a caller can still set them to null through the public setters.
            this.JalneLixFieldPropertyDictionary = new Dictionary<string, FieldProperty>();
            this.QuickBooksFieldPropertyDictionary = new Dictionary<string, FieldProperty>();
            this.QuickBooksFieldMappingDictionary = new Dictionary<string, QuickBooksFieldPair>();
        }
        #endregion

        #endregion

    }
    #endregion
}
