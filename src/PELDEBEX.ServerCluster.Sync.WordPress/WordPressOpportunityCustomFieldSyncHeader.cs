/*
 * Sync header for an opportunity custom field, adding serializable Name and Type strings to
 * LongIdSyncHeader; equality is inherited.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  [Serializable]
  [DataContract]
  public class WordPressOpportunityCustomFieldSyncHeader : LongIdSyncHeader
  {
    [DataMember]
    public String Name { get; set; }
    [DataMember]
    public String Type { get; set; }
  }
}
