namespace PELDEBEX.ServerCluster.Module
{
   using System;
   using System.Runtime.Serialization;
   using Common;


   /// <summary>
   /// Summary description for Estimate.
   /// </summary>
   [Serializable]
   [DataContract]
   public class Estimate : InvoiceBase, IEquatable<Estimate>
   {
      #region Properties

      /// <summary>
      /// Type has no setter and always returns Estimate, so the value sent over the wire is fixed
      /// by the class rather than by stored state.
      /// </summary>
      [DataMember]
      public override InvoiceType Type
      {
         get
         {
            return InvoiceType.Estimate;
         }
      }
      #endregion

      #region Interface Implementations

      #region IEquatable<Estimate> Members

      /// <summary>
      /// Adds no fields of its own, so two estimates are equal exactly when the InvoiceBase
      /// comparison says they are.
      /// </summary>
      public bool Equals(Estimate other)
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

         // Exact type match is required, so an Estimate never equals an Invoice or another
         // InvoiceBase subclass even when the shared fields match.
         if (obj.GetType() != GetType())
            return false;

         Estimate typedObj = (Estimate) obj;

         return Equals(typedObj);
      }

      public static bool operator == (Estimate obj1, Estimate obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if ((object) obj1 == (object) obj2) return true;

         // if any argument is null -> operator is false except the above case
         if (((object) obj1 == null) || ((object) obj2 == null)) return false;

         return obj1.Equals(obj2);
      }

      public static bool operator != (Estimate obj1, Estimate obj2)
      {
         return !(obj1 == obj2);
      }

      public static bool operator == (Estimate obj1, object obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if ((object) obj1 == obj2) return true;

         // if any argument is null -> operator is false except the above case
         if (((object) obj1 == null) || (obj2 == null)) return false;

         return obj1.Equals(obj2);
      }

      public static bool operator != (Estimate obj1, object obj2)
      {
         return !(obj1 == obj2);
      }

      /// <summary>
      /// With the object on the left, the call is turned around so the Estimate's Equals does the
      /// comparison.
      /// </summary>
      public static bool operator == (object obj1, Estimate obj2)
      {
         // because obj1 == null will result in calling the == operator again...
         if (obj1 == (object) obj2) return true;

         // if any argument is null -> operator is false except the above case
         if ((obj1 == null) || ((object) obj2 == null)) return false;

         return obj2.Equals(obj1);
      }

      public static bool operator != (object obj1, Estimate obj2)
      {
         return !(obj1 == obj2);
      }

      /// <summary>
      /// Delegates to the base hash, which matches Equals since no fields are added here.
      /// </summary>
      public override int GetHashCode()
      {
         return base.GetHashCode();
      }
      #endregion

      #endregion
   }
}
