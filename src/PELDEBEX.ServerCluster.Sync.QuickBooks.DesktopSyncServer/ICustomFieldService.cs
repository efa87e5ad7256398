/*
 * Declares asynchronous get, save and update operations on custom-field dictionary agents, each
 * scoped by an owner id; get narrows its result by a CustomFieldRefType.
 */
using QBFC13Lib;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface ICustomFieldService
    {
        Task<QuickBooksCustomFieldDictionaryAgent> GetAllCustomField(string ownerId, CustomFieldRefType customFieldRefType);
        Task<QuickBooksCustomFieldDictionaryAgent> SaveAllCustomField(string ownerId, QuickBooksCustomFieldDictionaryAgent entity);
        Task<QuickBooksCustomFieldDictionaryAgent> UpdateAllCustomField(string ownerId, QuickBooksCustomFieldDictionaryAgent entity);
        /// <summary>
        /// Unlike the other members, this is synchronous and turns a data-extension return list
        /// into a string-to-string dictionary.
        /// </summary>
        IDictionary<string, string> GetFromExtItems(IDataExtRetList dataExtRetList);
    }
}
