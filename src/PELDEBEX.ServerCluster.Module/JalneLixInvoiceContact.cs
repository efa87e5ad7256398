namespace PELDEBEX.ServerCluster.Module
{
   using System;
   using System.Runtime.Serialization;

   using PELDEBEX.Utils.Common;
   using PELDEBEX.ServerCluster.Object;


   /// <summary>
   /// Unlike JalneLixInvoice this class has no Item or Field attributes; it is carried inside an
   /// invoice as Contact.
   /// </summary>
   [DataContract]
   [Serializable]
   public class JalneLixInvoiceContact : ObjectBase, IEquatable<JalneLixInvoiceContact>
   {
      #region Properties

      [DataMember]
      public string FirstName { get; set; }

      [DataMember]
      public string LastName { get; set; }

      [DataMember]
      public DateTime CreatedOn { get; set; }

      [DataMember]
      public string ReferrerSite { get; set; }

      [DataMember]
      public string ReferrerUrl { get; set; }
      
      [DataMember]
      public bool IsPurchased { get; set; }
      #endregion

      #region Interface Implementations

      #region IEquatable

      /// <summary>
      /// Uses string == for ordinal, case-sensitive comparison, where two nulls compare equal and
      /// null never equals an empty string.
      /// </summary>
      public bool Equals(JalneLixInvoiceContact other)
      {
         if (!base.Equals(other))
         {
            return false;
         }

         return this.FirstName == other.FirstName &&
                this.LastName == other.LastName &&
                this.ReferrerSite == other.ReferrerSite &&
                this.ReferrerUrl == other.ReferrerUrl &&
                this.CreatedOn == other.CreatedOn &&
                this.IsPurchased == other.IsPurchased;
      }

      public override bool Equals(object obj)
      {
         if (obj == (object) this) return true;

         if (obj == null) return false;

         if (obj.GetType() != GetType())
            return false;

         JalneLixInvoiceContact typedObject = (JalneLixInvoiceContact) obj;

         return Equals(typedObject);
      }

      public static bool operator == (JalneLixInvoiceContact obj1, JalneLixInvoiceContact obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if ((object) obj1 == (object) obj2) return true;

         // if any argument is null -> operator is false except the above case
         if (((object) obj1 == null) || ((object) obj2 == null)) return false;

         return obj1.Equals(obj2);
      }

      public static bool operator != (JalneLixInvoiceContact obj1, JalneLixInvoiceContact obj2)
      {
         return !(obj1 == obj2);
      }

      public static bool operator == (JalneLixInvoiceContact obj1, object obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if ((object) obj1 == obj2) return true;

         // if any argument is null -> operator is false except the above case
         if (((object) obj1 == null) || (obj2 == null)) return false;

         return obj1.Equals(obj2);
      }

      public static bool operator != (JalneLixInvoiceContact obj1, object obj2)
      {
         return !(obj1 == obj2);
      }

      public static bool operator == (object obj1, JalneLixInvoiceContact obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if (obj1 == (object) obj2) return true;

         // if any argument is null -> operator is false except the above case
         if ((obj1 == null) || ((object) obj2 == null)) return false;

         return obj2.Equals(obj1);
      }

      public static bool operator != (object obj1, JalneLixInvoiceContact obj2)
      {
         return !(obj1 == obj2);
      }

      /// <summary>
      /// Multiply by 397 and XOR for each field in turn, so swapping the order changes the hash; it
      /// covers the same six fields as Equals.
      /// </summary>
      public override int GetHashCode()
      {
         // GetObjectHashCode is used for the strings, which may be null, while the DateTime and
         // bool values call GetHashCode directly.
         return ((((((base.GetHashCode() * 397) ^ this.FirstName.GetObjectHashCode()) * 397
               ^ this.LastName.GetObjectHashCode()) * 397 ^
               this.ReferrerSite.GetObjectHashCode()) * 397 ^ 
               this.ReferrerUrl.GetObjectHashCode()) * 397 ^ 
               this.CreatedOn.GetHashCode()) * 397 ^ 
               this.IsPurchased.GetHashCode();
      }
      #endregion

      #endregion
   }
}
