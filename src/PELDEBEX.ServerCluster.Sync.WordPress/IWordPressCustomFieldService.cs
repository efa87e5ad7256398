/*
 * Custom field entity service that adds a database load and a read/write
 * IsWordPressCustomFieldChanged flag.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System.Collections.Generic;

    public interface IWordPressCustomFieldService : IWordPressEntityService<WordPressCustomField>
    {
        IList<WordPressCustomField> LoadAllFromDB();

        bool IsWordPressCustomFieldChanged { get; set; }
    }
}
