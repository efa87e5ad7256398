/*
 * Sync header for an opportunity stage, adding a Name string to LongIdSyncHeader together with
 * value equality. Equals(object) accepts only the exact runtime type and then calls the typed
 * Equals, which runs the LongIdSyncHeader comparison and then compares Name. The operators route
 * into Equals, and GetHashCode folds Name into the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  [Serializable]
  [DataContract]
  public class WordPressOpportunityStageSyncHeader : LongIdSyncHeader
  {
    [DataMember]
    public String Name { get; set; }

    public bool Equals(WordPressOpportunityStageSyncHeader other)
    {
      // The base header part is compared first; a mismatch there returns false without reading
      // Name.
      if (!base.Equals(other))
        return false;
      return Name == other.Name;
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(obj, this))
        return true;
      if (obj == null)
        return false;
      // The exact-type test means a subclass instance with the same id and Name is still not
      // equal.
      if (obj.GetType() != GetType())
        return false;
      var o = (WordPressOpportunityStageSyncHeader) obj;
      return Equals(o);
    }

    public static bool operator ==(WordPressOpportunityStageSyncHeader obj1, WordPressOpportunityStageSyncHeader obj2)
    {
      // Reference check first, then a null check done through object casts so that it does not
      // call this operator again.
      if (ReferenceEquals(obj1, obj2))
        return true;
      if ((object) obj1 == null || (object) obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(WordPressOpportunityStageSyncHeader obj1, WordPressOpportunityStageSyncHeader obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(WordPressOpportunityStageSyncHeader obj1, object obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(WordPressOpportunityStageSyncHeader obj1, object obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(object obj1, WordPressOpportunityStageSyncHeader obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj2.Equals(obj1);
    }

    public static bool operator !=(object obj1, WordPressOpportunityStageSyncHeader obj2)
    {
      return !(obj1 == obj2);
    }

    public override int GetHashCode()
    {
      // With a base hash of 1 and a Name hash of 5, the result is 397 ^ 5 = 392; Name is the only
      // field added to the base hash, matching Equals.
      return base.GetHashCode() * 397 ^ Name.GetObjectHashCode();
    }
  }
}
