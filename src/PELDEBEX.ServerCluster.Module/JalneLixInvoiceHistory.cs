namespace PELDEBEX.ServerCluster.Module
{
   using System;
   using System.Runtime.Serialization;

   using PELDEBEX.Utils.Common;
   using PELDEBEX.ServerCluster.Object;


   /// <summary>
   /// A change-history entry: the invoice fields plus the id of the record it came from and the
   /// operation that was applied.
   /// </summary>
   [DataContract]
   [Serializable]
   public class JalneLixInvoiceHistory : JalneLixInvoice, IHistoryBase
   {
      #region Properties

      [DataMember]
      public Guid OriginalId { get; set; }

      [DataMember]
      public AccessOperation Operation { get; set; }
      #endregion

      #region Interface Implementations

      #region IEquatable

      /// <summary>
      /// Invoice fields are compared first through the base, then OriginalId and Operation, so
      /// entries for different operations on the same invoice stay distinct.
      /// </summary>
      public bool Equals(JalneLixInvoiceHistory other)
      {
         if (!base.Equals(other))
         {
            return false;
         }

         return this.OriginalId == other.OriginalId &&
                this.Operation == other.Operation;
      }

      public override bool Equals(object obj)
      {
         if (obj == (object) this) return true;

         if (obj == null) return false;

         // Both sides must be JalneLixInvoiceHistory, so a history entry never equals the live
         // JalneLixInvoice it was copied from.
         if (obj.GetType() != GetType())
            return false;

         JalneLixInvoiceHistory typedObject = (JalneLixInvoiceHistory) obj;

         return Equals(typedObject);
      }

      public static bool operator == (JalneLixInvoiceHistory obj1, JalneLixInvoiceHistory obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if ((object) obj1 == (object) obj2) return true;

         // if any argument is null -> operator is false except the above case
         if (((object) obj1 == null) || ((object) obj2 == null)) return false;

         return obj1.Equals(obj2);
      }

      public static bool operator != (JalneLixInvoiceHistory obj1, JalneLixInvoiceHistory obj2)
      {
         return !(obj1 == obj2);
      }

      public static bool operator == (JalneLixInvoiceHistory obj1, object obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if ((object) obj1 == obj2) return true;

         // if any argument is null -> operator is false except the above case
         if (((object) obj1 == null) || (obj2 == null)) return false;

         return obj1.Equals(obj2);
      }

      public static bool operator != (JalneLixInvoiceHistory obj1, object obj2)
      {
         return !(obj1 == obj2);
      }

      public static bool operator == (object obj1, JalneLixInvoiceHistory obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if (obj1 == (object) obj2) return true;

         // if any argument is null -> operator is false except the above case
         if ((obj1 == null) || ((object) obj2 == null)) return false;

         return obj2.Equals(obj1);
      }

      public static bool operator != (object obj1, JalneLixInvoiceHistory obj2)
      {
         return !(obj1 == obj2);
      }

      public override int GetHashCode()
      {
         // Folds OriginalId and Operation into the invoice hash with the same 397 multiply and XOR
         // pattern as in Equals.
         return (base.GetHashCode() * 397 ^ this.OriginalId.GetHashCode()) * 397 ^ this.Operation.GetHashCode();
      }
      #endregion

      #endregion
   }
}
