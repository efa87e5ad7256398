/*
 * Defines a serializable invoice record whose nine persisted properties carry Field attributes,
 * plus a Contact that travels only in the data contract. Equality and hashing both start from the
 * ObjectBase result and then fold in all ten properties, Contact included. The mixed object
 * overloads of == reach the exact-type check in Equals(object), while the both-typed overload
 * calls Equals(JalneLixInvoice) directly.
 */
namespace PELDEBEX.ServerCluster.Module
{
   using System;
   using System.Runtime.Serialization;

   using PELDEBEX.Utils.Common;
   using PELDEBEX.ServerCluster.Object;


   [ItemAttribute("JalneLixInvoice", false)]
   [DataContract]
   [Serializable]
   public class JalneLixInvoice : ObjectBase, IEquatable<JalneLixInvoice>
   {
      #region Properties

      [DataMember]
      [Field("ContactId")]
      public Guid ContactId { get; set; }

      [DataMember]
      [Field("EmailAddress")]
      public string EmailAddress { get; set; }

      [DataMember]
      [Field("InvoiceNumber")]
      public string InvoiceNumber { get; set; }

      [Field("InvoiceType")]
      [DataMember]
      public string InvoiceType { get; set; }

      [DataMember]
      [Field("Date")]
      public DateTime Date { get; set; }

      [DataMember]
      [Field("Tax")]
      public decimal Tax { get; set; }

      [DataMember]
      [Field("Total")]
      public decimal Total { get; set; }

      [DataMember]
      [Field("Currency")]
      public string Currency { get; set; }

      [Field("IsRecurrence")]
      [DataMember]
      public bool IsRecurrence { get; set; }
      #endregion

      #region Properties for local use

      /// <summary>
      /// Contact has no Field attribute, yet it still takes part in GetHashCode and Equals, so two
      /// invoices with identical stored fields but different contacts are unequal.
      /// </summary>
      [DataMember]
      public JalneLixInvoiceContact Contact { get; set; }
      #endregion

      #region Interface Implementations

      #region IObject

      public override int GetHashCode()
      {
         // Each GetObjectHashCode call receives the running value as its seed and its result
         // becomes the new running value, so the order of these lines shapes the final code.
         int hashCode = base.GetHashCode();
         hashCode = this.ContactId.GetObjectHashCode(hashCode);
         hashCode = this.EmailAddress.GetObjectHashCode(hashCode);
         hashCode = this.InvoiceNumber.GetObjectHashCode(hashCode);
         hashCode = this.InvoiceType.GetObjectHashCode(hashCode);
         hashCode = this.Date.GetObjectHashCode(hashCode);
         hashCode = this.Tax.GetObjectHashCode(hashCode);
         hashCode = this.Total.GetObjectHashCode(hashCode);
         hashCode = this.Currency.GetObjectHashCode(hashCode);
         hashCode = this.IsRecurrence.GetObjectHashCode(hashCode);
         // This list must name the same properties as the comparison in Equals; if a property is
         // added to one and not the other, equal invoices could get different hash codes.
         hashCode = this.Contact.GetObjectHashCode(hashCode);
         return hashCode;
      }
      #endregion

      #region IEquatable

      public bool Equals(JalneLixInvoice other)
      {
         if (!base.Equals(other))
         {
            return false;
         }

         // The chain stops at the first property that differs, in the same order as the hash lines
         // above.
         return this.ContactId.EqualTo(other.ContactId) && this.EmailAddress.EqualTo(other.EmailAddress) && this.InvoiceNumber.EqualTo(other.InvoiceNumber) && this.InvoiceType.EqualTo(other.InvoiceType) && this.Date.EqualTo(other.Date) && this.Tax.EqualTo(other.Tax) && this.Total.EqualTo(other.Total) && this.Currency.EqualTo(other.Currency) && this.IsRecurrence.EqualTo(other.IsRecurrence) && this.Contact.EqualTo(other.Contact);
      }

      public override bool Equals(object obj)
      {
         if (obj == (object) this) return true;

         if (obj == null) return false;

         // The exact type check keeps an JalneLixInvoice from equalling an JalneLixInvoiceHistory
         // that holds the same invoice fields.
         if (obj.GetType() != GetType())
            return false;

         JalneLixInvoice typedObject = (JalneLixInvoice) obj;

         return Equals(typedObject);
      }

      /// <summary>
      /// With both operands typed as JalneLixInvoice, overload resolution picks
      /// Equals(JalneLixInvoice), so this path does not run the exact-type check in Equals(object).
      /// </summary>
      public static bool operator == (JalneLixInvoice obj1, JalneLixInvoice obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if ((object) obj1 == (object) obj2) return true;

         // if any argument is null -> operator is false except the above case
         if (((object) obj1 == null) || ((object) obj2 == null)) return false;

         return obj1.Equals(obj2);
      }

      public static bool operator != (JalneLixInvoice obj1, JalneLixInvoice obj2)
      {
         return !(obj1 == obj2);
      }

      /// <summary>
      /// Here obj2 is typed object, so the virtual Equals(object) runs and a subclass instance on
      /// either side compares unequal.
      /// </summary>
      public static bool operator == (JalneLixInvoice obj1, object obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if ((object) obj1 == obj2) return true;

         // if any argument is null -> operator is false except the above case
         if (((object) obj1 == null) || (obj2 == null)) return false;

         return obj1.Equals(obj2);
      }

      public static bool operator != (JalneLixInvoice obj1, object obj2)
      {
         return !(obj1 == obj2);
      }

      /// <summary>
      /// The typed operand is on the right, so its Equals is called with the left value.
      /// </summary>
      public static bool operator == (object obj1, JalneLixInvoice obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if (obj1 == (object) obj2) return true;

         // if any argument is null -> operator is false except the above case
         if ((obj1 == null) || ((object) obj2 == null)) return false;

         return obj2.Equals(obj1);
      }

      public static bool operator != (object obj1, JalneLixInvoice obj2)
      {
         // Each != is the negation of the matching ==, so the two always agree.
         return !(obj1 == obj2);
      }
      #endregion

      #endregion
   }
}
