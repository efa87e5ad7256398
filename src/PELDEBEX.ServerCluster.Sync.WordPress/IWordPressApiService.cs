/*
 * Contract for the WordPress forms and entries calls, each taking a WordPressConfig. JSON moves as
 * strings: forms and entry pages are fetched raw, entries are posted under an int form id and put
 * or deleted by a long entry id.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Sync;

    public interface IWordPressApiService
    {
        HashSet<int> LoadAllFormIds(WordPressConfig wordPressConfig);

        string GetForm(WordPressConfig wordPressConfig, int id);

        /// <summary>
        /// pageSize and pageNum select one page of a form's entries; search and editMode are passed
        /// along with them.
        /// </summary>
        string GetEntriesByFormId(WordPressConfig wordPressConfig, int formId, int pageSize, int pageNum, IList<Search> search, string editMode);

        string GetEntryById(WordPressConfig wordPressConfig, long id);

        string PostEntry(WordPressConfig wordPressConfig, int formId, string jsonData);

        string PutEntry(WordPressConfig wordPressConfig, long id, string jsonData);

        void DeleteEntry(WordPressConfig wordPressConfig, long id);
    }
}
