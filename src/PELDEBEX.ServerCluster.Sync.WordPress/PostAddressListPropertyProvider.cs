/*
 * Maps an address list property to and from several form fields through
 * IWordPressApiAnalyzerService, passing the form id given at construction to each call. SetValue
 * stores the built address as a one-item list, and GetValues turns the list's last address into
 * field pairs. The single-string conversions throw NotSupportedException, because the work is done
 * in these two overrides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class PostAddressListPropertyProvider : BasePropertyProvider
    {
        private readonly IWordPressApiAnalyzerService m_wordPressApiAnalyzerService;
        /// <summary>
        /// Form id handed to BuildEntityFromJson and BuildWordPressProperties.
        /// </summary>
        private int forIdThatCreateThis;

        public PostAddressListPropertyProvider(IWordPressApiAnalyzerService wordPressApiAnalyzerService, PropertyInfo propertyInfo, int formId)
            : base(propertyInfo)
        {
            this.m_wordPressApiAnalyzerService = wordPressApiAnalyzerService;
            this.forIdThatCreateThis = formId;
        }

        public override void SetValue(object obj, string jsonData, IDictionary<string, string> fieldLabelDictionary)
        {
            WordPressPostAddress address = this.m_wordPressApiAnalyzerService.BuildEntityFromJson<WordPressPostAddress>(fieldLabelDictionary, jsonData,
                this.forIdThatCreateThis);

            // When no address is built, the property keeps its current value.
            if (address == null) { return; }

            // Any earlier entries are replaced, not appended to.
            m_propertyInfo.SetValue(obj, new List<WordPressPostAddress>(){address});
        }

        protected override object GetValueConverted(string value)
        {
            throw new NotSupportedException();
        }

        public override IEnumerable<KeyValuePair<string, string>> GetValues(object obj, IDictionary<string, string> fieldLabelDictionary)
        {
            WordPressPostAddress address = ((IList<WordPressPostAddress>)m_propertyInfo.GetValue(obj)).LastOrDefault();

            // An empty list gives null instead of an empty sequence.
            if (address == null) { return null; }

            return this.m_wordPressApiAnalyzerService.BuildWordPressProperties(fieldLabelDictionary, address, this.forIdThatCreateThis);
        }

        protected override string GetValueAsString(object obj)
        {
            throw new NotSupportedException();
        }
    }
}
