/*
 * Exposes ObjectDao for WordPressOpportunityToNoteHeaderPair through its interface, adding no
 * members of its own.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToNoteHeaderPairDao :
        ObjectDao<WordPressOpportunityToNoteHeaderPair>,
        IWordPressOpportunityToNoteHeaderPairDao
    {
    }
}
