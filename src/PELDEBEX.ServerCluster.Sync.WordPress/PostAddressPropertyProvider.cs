/*
 * Maps a single address property to and from several form fields by delegating to
 * IWordPressApiAnalyzerService, passing the form id from construction to each call. Unlike the
 * list variant, it stores and reads the address itself.
 */
using System.Collections.Generic;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class PostAddressPropertyProvider : BasePropertyProvider
    {
        private readonly IWordPressApiAnalyzerService m_wordPressApiAnalyzerService;
        /// <summary>
        /// Form id given to both service calls.
        /// </summary>
        private int forIdThatCreateThis;

        public PostAddressPropertyProvider(IWordPressApiAnalyzerService wordPressApiAnalyzerService, PropertyInfo propertyInfo, int formId)
            : base(propertyInfo)
        {
            this.m_wordPressApiAnalyzerService = wordPressApiAnalyzerService;
            this.forIdThatCreateThis = formId;
        }

        public override void SetValue(object obj, string jsonData, IDictionary<string, string> fieldLabelDictionary)
        {
            WordPressPostAddress address = this.m_wordPressApiAnalyzerService.BuildEntityFromJson<WordPressPostAddress>(fieldLabelDictionary, jsonData, this.forIdThatCreateThis);

            // A null result leaves the property unchanged.
            if (address == null) { return; }

            m_propertyInfo.SetValue(obj, address);
        }

        public override IEnumerable<KeyValuePair<string, string>> GetValues(object obj, IDictionary<string, string> fieldLabelDictionary)
        {
            // The property's value goes to the service as read, including null.
            WordPressPostAddress address = (WordPressPostAddress)m_propertyInfo.GetValue(obj);

            return this.m_wordPressApiAnalyzerService.BuildWordPressProperties(fieldLabelDictionary, address, this.forIdThatCreateThis);
        }
    }
}
