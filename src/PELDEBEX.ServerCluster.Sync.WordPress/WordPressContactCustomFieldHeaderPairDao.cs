/*
 * Persists WordPress contact custom field header pairs through inherited ObjectDao behavior,
 * adding nothing.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactCustomFieldHeaderPairDao : Object.ObjectDao<WordPressContactCustomFieldHeaderPair>, IWordPressContactCustomFieldHeaderPairDao
    {
    }
}
