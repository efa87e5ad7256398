/*
 * Holds a company id and an opportunity id as two Int64 values on top of
 * JalneLixWordPressObject<WordPressOpportunityToCompany>. The class has value equality:
 * Equals(object) requires the exact runtime type and then defers to the typed Equals. The typed
 * Equals runs the base comparison and then requires both ids to match. The == and != overloads all
 * end in that Equals, and GetHashCode folds both ids into the base hash in a fixed order.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  [Serializable]
  [Item("JalneLixWordPressOpportunityToCompany")]
  [DataContract]
  public class JalneLixWordPressOpportunityToCompany : JalneLixWordPressObject<WordPressOpportunityToCompany>,
    IEquatable<JalneLixWordPressOpportunityToCompany>
  {
    /// <summary>
    /// Backing fields for the two id properties; [Serializable] formatters write these fields,
    /// while DataContract serialization uses the properties.
    /// </summary>
    private Int64 companyId;

    private Int64 opportunityId;

    [DataMember]
    [Field("CompanyId")]
    public Int64 CompanyId
    {
      get { return companyId; }
      set { companyId = value; }
    }

    [DataMember]
    [Field("OpportunityId")]
    public Int64 OpportunityId
    {
      get { return opportunityId; }
      set { opportunityId = value; }
    }

    public bool Equals(JalneLixWordPressOpportunityToCompany other)
    {
      if (!base.Equals(other))
        return false;
      // Both ids must match; the && stops at the first difference, so a CompanyId mismatch skips
      // the OpportunityId check.
      return this.CompanyId == other.CompanyId && this.OpportunityId == other.OpportunityId;
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(obj, this))
        return true;
      if (obj == null)
        return false;
      // Only the exact same class can compare equal, so a
      // JalneLixWordPressOpportunityToCompanyHistory with identical ids still returns false here.
      if (obj.GetType() != this.GetType())
        return false;
      var o = (JalneLixWordPressOpportunityToCompany) obj;
      return this.Equals(o);
    }

    public static bool operator ==(JalneLixWordPressOpportunityToCompany obj1, JalneLixWordPressOpportunityToCompany obj2)
    {
      // Reference equality first: the same instance or two nulls are equal, and a single null is
      // unequal without calling Equals.
      if (ReferenceEquals(obj1, obj2))
        return true;
      if ((object) obj1 == null || (object) obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(JalneLixWordPressOpportunityToCompany obj1, JalneLixWordPressOpportunityToCompany obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(JalneLixWordPressOpportunityToCompany obj1, object obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj1.Equals(obj2);
    }

    public static bool operator !=(JalneLixWordPressOpportunityToCompany obj1, object obj2)
    {
      return !(obj1 == obj2);
    }

    public static bool operator ==(object obj1, JalneLixWordPressOpportunityToCompany obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;
      if (obj1 == null || obj2 == null)
        return false;
      return obj2.Equals(obj1);
    }

    public static bool operator !=(object obj1, JalneLixWordPressOpportunityToCompany obj2)
    {
      return !(obj1 == obj2);
    }

    public override int GetHashCode()
    {
      // Order matters. With a base hash of 0, CompanyId 2 and OpportunityId 3 give 2*397 ^ 3 = 794
      // ^ 3 = 793. Swapping them gives 3*397 ^ 2 = 1191 ^ 2 = 1189, so the multiplication keeps
      // swapped ids from producing the same hash.
      return (base.GetHashCode() * 397 ^ this.CompanyId.GetHashCode()) * 397 ^ this.OpportunityId.GetHashCode();
    }
  }
}
