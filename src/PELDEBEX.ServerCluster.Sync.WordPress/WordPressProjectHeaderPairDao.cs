using Microsoft.Extensions.Logging;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  /// <summary>
  /// WordPress project entity ID and JalneLix project entity ID correspondence table data access object.
  /// </summary>
  public class WordPressProjectHeaderPairDao : ObjectDao<WordPressProjectHeaderPair>, IWordPressProjectHeaderPairDao
  {
  }
}
