/*
 * Contract for translating between WordPress form JSON and entity objects.
 * GetWordPressPropertyDictionary builds a string map from a form's JSON, and that map goes to each
 * other method with the form id and optional custom fields.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System.Collections.Generic;

    public interface IWordPressApiAnalyzerService
    {
        IDictionary<string, string> GetWordPressPropertyDictionary(string formJsonString);

        /// <summary>
        /// customList defaults to null, so callers may omit custom fields here and in the two
        /// methods below.
        /// </summary>
        TEntity BuildEntityFromJson<TEntity>(IDictionary<string, string> wordPressPropertyDictionary, string entityJsonString, int formId, IList<WordPressCustomField> customList = null);

        string BuildJsonFromEntity(IDictionary<string, string> wordPressPropertyDictionary, object entityObj, int formId, IList<WordPressCustomField> customList = null);

        IEnumerable<KeyValuePair<string, string>> BuildWordPressProperties(
            IDictionary<string, string> wordPressPropertyDictionary, 
            object entityObj, 
            int formId, 
            IList<WordPressCustomField> customList = null);
    }
}
