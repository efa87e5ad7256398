/*
 * Shared base for WordPress entity services. It caches the property-to-header mapping that the
 * analyzer builds from a fetched contact form, one entry per form id, and it builds date filters
 * for searches. GetMappingDictionary fills m_dictionary lazily while holding a lock on the
 * dictionary itself. BuildDateSearch keeps no state. Reset clears m_customList while holding
 * m_lockObj.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using Microsoft.Extensions.Logging;
    using System;
    using System.Collections.Generic;
    using PELDEBEX.Utils.Common;
    using PELDEBEX.ServerCluster.Sync;

    public abstract class BaseWordPressService
    {
        /// <summary>
        /// Cache from form id to mapping. It only grows, because Reset leaves it untouched.
        /// </summary>
        protected readonly IDictionary<int, IDictionary<string, string>> m_dictionary;
        protected readonly IWordPressApiAnalyzerService m_wordPressApiAnalyzerService;
        protected readonly IWordPressApiService m_wordPressApiService;
        protected IList<WordPressCustomField> m_customList;
        protected object m_lockObj;

        protected BaseWordPressService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService)
        {
            m_lockObj = new object();

            m_dictionary = new Dictionary<int, IDictionary<string, string>>();
            m_wordPressApiService = wordPressApiService;
            m_wordPressApiAnalyzerService = wordPressApiAnalyzerService;
            CustomList = new List<WordPressCustomField>();
        }

        protected virtual IList<WordPressCustomField> CustomList { get; }

        /// <summary>
        /// Fetches and analyzes the form only on the first request for a form id; later calls
        /// return the cached mapping without calling the API. Concurrent first calls for the same
        /// id wait on the cache itself, so the form is fetched and added once.
        /// </summary>
        protected IDictionary<string, string> GetMappingDictionary(WordPressConfig wordPressConfig, int formId)
        {
            lock (m_dictionary)
            {
                if (!m_dictionary.ContainsKey(formId))
                {
                    // The API call runs while the lock is held, so a first fetch for one form id
                    // also delays callers asking for any other form id.
                    var serializedForm = m_wordPressApiService.GetForm(wordPressConfig, formId);
                    IDictionary<string, string> propertyToHeaderDictionary;
                    try
                    {
                        propertyToHeaderDictionary = m_wordPressApiAnalyzerService.GetWordPressPropertyDictionary(serializedForm);
                    }
                    catch (Exception e)
                    {
                        // Nothing is cached when analysis fails, so the next call for this id
                        // fetches and analyzes the form again. The analyzer's exception becomes
                        // the inner exception. Exceptions from GetForm itself are not wrapped.
                        throw new WordPressException($"Property analyze has some problem with WordPress Contact form id '{formId}.' Message {e.Message}", null, e);
                    }

                    m_dictionary.Add(formId, propertyToHeaderDictionary);
                }

                return m_dictionary[formId];
            }
        }

        /// <summary>
        /// Build Search List in case of start date or end date has value
        /// </summary>
        protected IList<Search> BuildDateSearch(DateTime? startDate, DateTime? endDate = null)
        {
            // If both dates are null, the list is empty. If only startDate is set, the list holds
            // one start-date entry. When both are set, the start entry always comes before the end
            // entry.
            var searchList = new List<Search>();
            if (startDate.HasValue)
            {
                searchList.Add(new Search
                {
                    FieldId = WordPressConstants.StartDateFieldId,
                    Value = startDate.Value.ToString(WordPressConstants.TimeFormat)
                });
            }

            if (endDate.HasValue)
            {
                searchList.Add(new Search
                {
                    FieldId = WordPressConstants.EndDateFieldId,
                    Value = endDate.Value.ToString(WordPressConstants.TimeFormat)
                });
            }

            return searchList;
        }

        public virtual void Reset()
        {
            // Taking m_lockObj makes the clear wait for any other code that holds the same lock.
            using (TimedLock.Lock(m_lockObj))
            {
                m_customList = null;
            }
        }
    }
}
