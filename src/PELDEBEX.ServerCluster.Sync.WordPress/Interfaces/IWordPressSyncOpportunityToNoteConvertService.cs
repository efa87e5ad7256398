using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityToNoteConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncOpportunityToNoteConvertService : ISyncEntityConvertService<long, OpportunityToNote, WordPressOpportunityToNote>
    {
        OpportunityToNote ConvertWordPressToJalneLix(WordPressOpportunityToNote wordPressOpportunityToNote, OpportunityToNote opportunityToNote = null);
    }
}
