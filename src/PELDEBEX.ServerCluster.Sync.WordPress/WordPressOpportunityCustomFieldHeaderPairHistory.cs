/*
 * Extends WordPressOpportunityCustomFieldHeaderPair with OriginalId and Operation from
 * IHistoryBase. It adds value equality and hashing over those two fields on top of the inherited
 * pair comparison. Equals(object) requires the exact runtime type, the typed Equals checks the
 * pair part through BaseHeaderIdPair<Guid, Int64> and then the two history fields, and the
 * operators route to Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  [Serializable]
  [DataContract]
  public class WordPressOpportunityCustomFieldHeaderPairHistory : WordPressOpportunityCustomFieldHeaderPair, IHistoryBase
  {
    [DataMember]
    public Guid OriginalId { get; set; }
    [DataMember]
    public AccessOperation Operation { get; set; }

    public bool Equals(WordPressOpportunityCustomFieldHeaderPairHistory other)
    {
      // The cast to BaseHeaderIdPair<Guid, Int64> steers overload resolution to the Equals that
      // takes that type, so the pair fields are compared by that inherited comparison before
      // OriginalId and Operation.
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
      // Exact runtime type is required, so a plain WordPressOpportunityCustomFieldHeaderPair with
      // the same pair values is not equal to this history entry.
      if (obj.GetType() != GetType())
        return false;
      var o = (WordPressOpportunityCustomFieldHeaderPairHistory) obj;
      return Equals(o);
    }

    public static bool operator ==(WordPressOpportunityCustomFieldHeaderPairHistory obj1, WordPressOpportunityCustomFieldHeaderPairHistory obj2)
    {
      // Reference check first: the same instance or two nulls give true, and one null gives false.
      if (ReferenceEquals(obj1, obj2))
        return true;
      if ((object) obj1 == null || (object) obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(WordPressOpportunityCustomFieldHeaderPairHistory obj1, WordPressOpportunityCustomFieldHeaderPairHistory obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(WordPressOpportunityCustomFieldHeaderPairHistory obj1, object obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(WordPressOpportunityCustomFieldHeaderPairHistory obj1, object obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(object obj1, WordPressOpportunityCustomFieldHeaderPairHistory obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj2.Equals(obj1);
    }

    public static bool operator !=(object obj1, WordPressOpportunityCustomFieldHeaderPairHistory obj2)
    {
      return !(obj1 == obj2);
    }

    public override int GetHashCode()
    {
      // The inherited pair hash is combined with OriginalId and then Operation, each with *397 ^.
      // Changing either history field therefore changes the result, in line with Equals.
      return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
    }
  }
}
