/*
 * Extends WordPressOpportunityStageHeaderPair with OriginalId and Operation from IHistoryBase, so
 * a history entry keeps the header pair plus those two values. Equality checks the pair part
 * through BaseHeaderIdPair<Guid, Int64> and then the added fields, after an exact-type check in
 * Equals(object). The == and != overloads and GetHashCode follow the same pattern as the other
 * history classes here.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  [Serializable]
  [DataContract]
  public class WordPressOpportunityStageHeaderPairHistory : WordPressOpportunityStageHeaderPair, IHistoryBase
  {
    [DataMember]
    public Guid OriginalId { get; set; }
    [DataMember]
    public AccessOperation Operation { get; set; }

    public bool Equals(WordPressOpportunityStageHeaderPairHistory other)
    {
      // The explicit cast selects the inherited Equals that takes BaseHeaderIdPair<Guid, Int64>,
      // which compares the pair fields; OriginalId and Operation are then checked here.
      if (!base.Equals((BaseHeaderIdPair<Guid, Int64>)other))
        return false;
      return OriginalId == other.OriginalId && Operation == other.Operation;
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(obj, this))
        return true;
      if (obj == null)
        return false;
      // Only the same runtime type can be equal, so the live WordPressOpportunityStageHeaderPair
      // and its history entry never compare equal.
      if (obj.GetType() != GetType())
        return false;
      var o = (WordPressOpportunityStageHeaderPairHistory) obj;
      return Equals(o);
    }

    public static bool operator ==(WordPressOpportunityStageHeaderPairHistory obj1, WordPressOpportunityStageHeaderPairHistory obj2)
    {
      // Same instance or two nulls count as equal, and one null as unequal, before the virtual
      // Equals is reached.
      if (ReferenceEquals(obj1, obj2))
        return true;
      if ((object) obj1 == null || (object) obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(WordPressOpportunityStageHeaderPairHistory obj1, WordPressOpportunityStageHeaderPairHistory obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(WordPressOpportunityStageHeaderPairHistory obj1, object obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(WordPressOpportunityStageHeaderPairHistory obj1, object obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(object obj1, WordPressOpportunityStageHeaderPairHistory obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj2.Equals(obj1);
    }

    public static bool operator !=(object obj1, WordPressOpportunityStageHeaderPairHistory obj2)
    {
      return !(obj1 == obj2);
    }

    public override int GetHashCode()
    {
      // The inherited pair hash is extended with OriginalId and then Operation through *397 ^,
      // covering every field that Equals compares.
      return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
    }
  }
}
