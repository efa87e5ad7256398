/*
 * Maps an opportunity stage's six settings to WordPress through WordPressMapping admin labels and
 * gives the type value equality over them. The settings are name, default flag, order index,
 * completed-won and completed-lost flags, and colour. Equals(object) requires the exact runtime
 * type, then the typed Equals runs the WordPressEntity comparison and checks each of the six
 * properties. The operators route into Equals, and GetHashCode chains the same six values onto the
 * base hash so that equal stages hash alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  [Serializable]
  [DataContract]
  public class WordPressOpportunityStage : WordPressEntity, IEquatable<WordPressOpportunityStage>
  {
    /// <summary>
    /// Each property carries both a WordPressMapping label and a DataMember, so it appears in the
    /// WordPress mapping and in DataContract serialization.
    /// </summary>
    [DataMember]
    [WordPressMapping(AdminLabel = "Name")]
    public String Name { get; set; }

    [WordPressMapping(AdminLabel = "IsDefault")]
    [DataMember]
    public Boolean IsDefault { get; set; }

    [WordPressMapping(AdminLabel = "OrderIndex")]
    [DataMember]
    public Int32 OrderIndex { get; set; }

    [WordPressMapping(AdminLabel = "IsCompletedWon")]
    [DataMember]
    public Boolean IsCompletedWon { get; set; }

    [WordPressMapping(AdminLabel = "IsCompletedLost")]
    [DataMember]
    public Boolean IsCompletedLost { get; set; }

    [WordPressMapping(AdminLabel = "StageColor")]
    [DataMember]
    public String StageColor { get; set; }

    public bool Equals(WordPressOpportunityStage other)
    {
      // The base WordPressEntity part is compared first; any difference there returns false before
      // the stage fields are read.
      if (!base.Equals(other))
        return false;
      // All six stage fields must match. Changing only OrderIndex or StageColor is enough to make
      // two stages unequal.
      return Name == other.Name && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex &&
             IsCompletedWon == other.IsCompletedWon && IsCompletedLost == other.IsCompletedLost &&
             StageColor == other.StageColor;
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(obj, this))
        return true;
      if (obj == null)
        return false;
      // The exact-type test means a derived type is never equal to a plain
      // WordPressOpportunityStage, even when all shared fields match.
      if (obj.GetType() != GetType())
        return false;
      var o = (WordPressOpportunityStage) obj;
      return Equals(o);
    }

    public static bool operator ==(WordPressOpportunityStage obj1, WordPressOpportunityStage obj2)
    {
      // Same instance or two nulls give true; the object casts keep the null test from calling
      // this operator again.
      if (ReferenceEquals(obj1, obj2))
        return true;
      if ((object) obj1 == null || (object) obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(WordPressOpportunityStage obj1, WordPressOpportunityStage obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(WordPressOpportunityStage obj1, object obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(WordPressOpportunityStage obj1, object obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(object obj1, WordPressOpportunityStage obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj2.Equals(obj1);
    }

    public static bool operator !=(object obj1, WordPressOpportunityStage obj2)
    {
      return !(obj1 == obj2);
    }

    public override int GetHashCode()
    {
      // The fields are folded in the same order Equals lists them, each step being hash*397 ^
      // next. For example, with every earlier term 0, an OrderIndex of 2 contributes 2, and the
      // following *397 spreads it before IsCompletedWon is mixed in. The two string fields use
      // GetObjectHashCode from PELDEBEX.Utils.Common, while the bool and int fields use
      // GetHashCode.
      return
        (((((base.GetHashCode() * 397 ^ Name.GetObjectHashCode()) * 397 ^ IsDefault.GetHashCode()) * 397 ^
           OrderIndex.GetHashCode()) * 397 ^ IsCompletedWon.GetHashCode()) * 397 ^ IsCompletedLost.GetHashCode()) * 397
        ^ StageColor.GetObjectHashCode();
    }
  }
}
