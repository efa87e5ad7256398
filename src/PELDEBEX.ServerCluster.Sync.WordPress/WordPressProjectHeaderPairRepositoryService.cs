using Microsoft.Extensions.Logging;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  /// <summary>
  /// Service to process WordPress project entity ID and JalneLix project entity ID correspondence table data.
  /// </summary>
  public class WordPressProjectHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressProjectHeaderPair>, IWordPressProjectHeaderPairRepositoryService
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="wordPressProjectHeaderPairDao">dao object to process data.</param>
    public WordPressProjectHeaderPairRepositoryService(IWordPressProjectHeaderPairDao wordPressProjectHeaderPairDao) : base(wordPressProjectHeaderPairDao)
    {
    }
  }
}
