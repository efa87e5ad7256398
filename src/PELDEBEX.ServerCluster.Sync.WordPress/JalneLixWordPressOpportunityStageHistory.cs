/*
 * Extends JalneLixWordPressOpportunityStage with the two IHistoryBase values, OriginalId and
 * Operation, so that a recorded change carries everything the stage holds plus those two. Equality
 * and hashing take in the new fields on top of the inherited ones. Both are built in the same
 * layered way as the parent: an exact-type check, then the parent's typed comparison, then the
 * added fields.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  [Serializable]
  [DataContract]
  public class JalneLixWordPressOpportunityStageHistory : JalneLixWordPressOpportunityStage, IHistoryBase
  {
    [DataMember]
    public Guid OriginalId { get; set; }
    [DataMember]
    public AccessOperation Operation { get; set; }

    /// <summary>
    /// base.Equals(other) binds to the parent's typed Equals, so the inherited fields and Name are
    /// compared before OriginalId and Operation.
    /// </summary>
    public bool Equals(JalneLixWordPressOpportunityStageHistory other)
    {
      if (!base.Equals(other))
        return false;
      return this.OriginalId == other.OriginalId && this.Operation == other.Operation;
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(obj, this))
        return true;
      if (obj == null)
        return false;
      // The exact-type test means a history entry is never equal to the live stage it records,
      // even when every shared field matches.
      if (obj.GetType() != GetType())
        return false;
      var o = (JalneLixWordPressOpportunityStageHistory) obj;
      return Equals(o);
    }

    public static bool operator ==(JalneLixWordPressOpportunityStageHistory obj1, JalneLixWordPressOpportunityStageHistory obj2)
    {
      // Same reference-first pattern as the parent operators: the same instance or two nulls give
      // true, and one null gives false before Equals runs.
      if (ReferenceEquals(obj1, obj2))
        return true;
      if ((object) obj1 == null || (object) obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(JalneLixWordPressOpportunityStageHistory obj1, JalneLixWordPressOpportunityStageHistory obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(JalneLixWordPressOpportunityStageHistory obj1, object obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(JalneLixWordPressOpportunityStageHistory obj1, object obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(object obj1, JalneLixWordPressOpportunityStageHistory obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj2.Equals(obj1);
    }

    public static bool operator !=(object obj1, JalneLixWordPressOpportunityStageHistory obj2)
    {
      return !(obj1 == obj2);
    }

    public override int GetHashCode()
    {
      // The parent hash already covers Name. Each added field is folded in with another *397 ^
      // step, so Guid and Operation changes both move the result. Every field used in Equals
      // appears here, which keeps equal entries in the same hash bucket.
      return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
    }
  }
}
