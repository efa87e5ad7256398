/*
 * Contract that returns the full list of WordPress custom fields in one call.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System.Collections.Generic;

    public interface IJalneLixWordPressCustomFieldService
    {
        IList<WordPressCustomField> LoadAllWordPressCustomField();
    }
}
