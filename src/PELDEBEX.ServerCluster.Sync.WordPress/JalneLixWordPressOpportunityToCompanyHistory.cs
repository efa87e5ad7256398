/*
 * Extends JalneLixWordPressOpportunityToCompany with OriginalId and Operation from IHistoryBase,
 * so a history entry carries both ids plus those two values. Equality layers the new fields over
 * the parent's comparison of the base part and the two ids. Hashing extends the parent hash the
 * same way, and an exact-type check keeps history entries apart from live link objects.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  [Serializable]
  [DataContract]
  public class JalneLixWordPressOpportunityToCompanyHistory : JalneLixWordPressOpportunityToCompany,
    IHistoryBase
  {
    [DataMember]
    public Guid OriginalId { get; set; }
    [DataMember]
    public AccessOperation Operation { get; set; }

    /// <summary>
    /// base.Equals(other) picks the parent's typed Equals, so the base part, CompanyId and
    /// OpportunityId are checked before OriginalId and Operation.
    /// </summary>
    public bool Equals(JalneLixWordPressOpportunityToCompanyHistory other)
    {
      if (!base.Equals(other))
        return false;
      return OriginalId == other.OriginalId && Operation == other.Operation;
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(obj, this))
        return true;
      if (obj == null)
        return false;
      // A live JalneLixWordPressOpportunityToCompany never equals its history entry, because the
      // runtime types differ.
      if (obj.GetType() != GetType())
        return false;
      var o = (JalneLixWordPressOpportunityToCompanyHistory) obj;
      return Equals(o);
    }

    public static bool operator ==(JalneLixWordPressOpportunityToCompanyHistory obj1, JalneLixWordPressOpportunityToCompanyHistory obj2)
    {
      // The same reference and null handling as the other operators in these classes, ending in
      // the virtual Equals.
      if (ReferenceEquals(obj1, obj2))
        return true;
      if ((object) obj1 == null || (object) obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(JalneLixWordPressOpportunityToCompanyHistory obj1, JalneLixWordPressOpportunityToCompanyHistory obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(JalneLixWordPressOpportunityToCompanyHistory obj1, object obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(JalneLixWordPressOpportunityToCompanyHistory obj1, object obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(object obj1, JalneLixWordPressOpportunityToCompanyHistory obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj2.Equals(obj1);
    }

    public static bool operator !=(object obj1, JalneLixWordPressOpportunityToCompanyHistory obj2)
    {
      return !(obj1 == obj2);
    }

    public override int GetHashCode()
    {
      // The parent hash already contains both ids; OriginalId and then Operation are each folded
      // in with *397 ^, matching the fields that Equals compares.
      return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
    }
  }
}
