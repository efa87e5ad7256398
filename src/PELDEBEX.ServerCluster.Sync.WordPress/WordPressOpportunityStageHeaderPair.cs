/*
 * Opportunity stage header pair keyed by Int64; all data and behaviour come from
 * HeaderIdPair<Int64>.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  [Serializable]
  [DataContract]
  [Item("WordPressOpportunityStageHeaderPair")]
  public class WordPressOpportunityStageHeaderPair : HeaderIdPair<Int64>
  {
  }
}
