/*
 * Adds a Name string to the data inherited from JalneLixWordPressObject<WordPressOpportunityStage>
 * and gives the class value equality. Equals(object) accepts only the exact same runtime type,
 * then hands off to the typed Equals, which runs the base comparison before comparing Name. The ==
 * and != overloads end in that same Equals, and GetHashCode mixes the base hash with Name's hash
 * so that equal objects hash alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  [Serializable]
  [DataContract]
  [Item("JalneLixWordPressOpportunityStage")]
  public class JalneLixWordPressOpportunityStage : JalneLixWordPressObject<WordPressOpportunityStage>, IEquatable<JalneLixWordPressOpportunityStage>
  {
    /// <summary>
    /// Backing field for Name; [Serializable] formatters store this field, while DataContract
    /// serialization goes through the Name property.
    /// </summary>
    private string name;

    [DataMember]
    [Field("Name")]
    public String Name
    {
      get { return name; }
      set { name = value; }
    }

    /// <summary>
    /// The base part is checked first, so a mismatch there returns false without reading Name.
    /// </summary>
    public bool Equals(JalneLixWordPressOpportunityStage other)
    {
      if (!base.Equals(other))
        return false;
      return this.Name == other.Name;
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(obj, this))
        return true;
      if (obj == null)
        return false;
      // A JalneLixWordPressOpportunityStageHistory never equals a plain
      // JalneLixWordPressOpportunityStage here, even with the same Name, which keeps Equals
      // symmetric across the two classes.
      if (obj.GetType() != GetType())
        return false;
      var o = (JalneLixWordPressOpportunityStage) obj;
      return Equals(o);
    }

    public static bool operator ==(JalneLixWordPressOpportunityStage obj1, JalneLixWordPressOpportunityStage obj2)
    {
      // The reference test covers the same instance and the case where both are null; the object
      // casts on the next check make it a plain reference test instead of a call back into this
      // operator.
      if (ReferenceEquals(obj1, obj2))
        return true;
      if ((object) obj1 == null || (object) obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(JalneLixWordPressOpportunityStage obj1, JalneLixWordPressOpportunityStage obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(JalneLixWordPressOpportunityStage obj1, object obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(JalneLixWordPressOpportunityStage obj1, object obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(object obj1, JalneLixWordPressOpportunityStage obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj2.Equals(obj1);
    }

    public static bool operator !=(object obj1, JalneLixWordPressOpportunityStage obj2)
    {
      return !(obj1 == obj2);
    }

    public override int GetHashCode()
    {
      // Because * binds tighter than ^, a base hash of 1 and a Name hash of 5 give 397 ^ 5 = 392;
      // the multiplication wraps in the default unchecked context.
      return base.GetHashCode() * 397 ^ Name.GetObjectHashCode();
    }
  }
}
