namespace PELDEBEX.ServerCluster.Module
{
   using System;
   using System.Runtime.Serialization;
   using Object;
   using Common;


   /// <summary>
   /// Summary description for Invoice.
   /// </summary>
   [Serializable]
   [DataContract]
   [Item("Invoice", false)]
   public class Invoice : InvoiceBase, IEquatable<Invoice>
   {
      #region Properties

      /// <summary>
      /// Type is read-only and always Invoice, so the invoice kind comes from the class rather than
      /// from stored data.
      /// </summary>
      [DataMember]
      public override InvoiceType Type
      {
         get
         {
            return InvoiceType.Invoice;
         }
      }
      #endregion

      #region Interface Implementations

      #region IEquatable<Invoice> Members

      /// <summary>
      /// No fields are added beyond InvoiceBase, so equality is exactly the base comparison.
      /// </summary>
      public bool Equals(Invoice other)
      {
         if (!base.Equals(other))
            return false;

         return true;
      }

      #endregion

      #region Object Overriding

      public override bool Equals(object obj)
      {
         if (obj == (object) this) return true;

         if (obj == null) return false;

         // The exact type match keeps an Invoice from equalling an Estimate that has identical
         // base fields.
         if (obj.GetType() != GetType())
            return false;

         Invoice typedObj = (Invoice) obj;

         return Equals(typedObj);
      }

      public static bool operator == (Invoice obj1, Invoice obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if ((object) obj1 == (object) obj2) return true;

         // if any argument is null -> operator is false except the above case
         if (((object) obj1 == null) || ((object) obj2 == null)) return false;

         return obj1.Equals(obj2);
      }

      public static bool operator != (Invoice obj1, Invoice obj2)
      {
         return !(obj1 == obj2);
      }

      public static bool operator == (Invoice obj1, object obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if ((object) obj1 == obj2) return true;

         // if any argument is null -> operator is false except the above case
         if (((object) obj1 == null) || (obj2 == null)) return false;

         return obj1.Equals(obj2);
      }

      public static bool operator != (Invoice obj1, object obj2)
      {
         return !(obj1 == obj2);
      }

      /// <summary>
      /// With the object on the left, the call is turned around so the Invoice's Equals makes the
      /// decision.
      /// </summary>
      public static bool operator == (object obj1, Invoice obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if (obj1 == (object) obj2) return true;

         // if any argument is null -> operator is false except the above case
         if ((obj1 == null) || ((object) obj2 == null)) return false;

         return obj2.Equals(obj1);
      }

      public static bool operator != (object obj1, Invoice obj2)
      {
         return !(obj1 == obj2);
      }

      /// <summary>
      /// Returns the base hash, in line with Equals, which adds no fields.
      /// </summary>
      public override int GetHashCode()
      {
         return base.GetHashCode();
      }
      #endregion

      #endregion
   }
}
