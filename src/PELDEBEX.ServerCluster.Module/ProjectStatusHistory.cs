using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

// ReSharper disable once CheckNamespace

namespace PELDEBEX.ServerCluster.Module {
   /// <summary>
   /// A history record of a project status: the status fields come from ProjectStatus, and
   /// OriginalId and Operation tie the snapshot to the record it copies and to the operation that
   /// produced it.
   /// </summary>
   [Serializable]
   [DataContract]
   public class ProjectStatusHistory: ProjectStatus, IHistoryBase {
      [DataMember]
      public Guid OriginalId { get; set; }

      [DataMember]
      public AccessOperation Operation { get; set; }

      /// <summary>
      /// Determines whether this instance and a different instance are equal.
      /// </summary>
      /// <param name="other">An instance to compare to the current instance.</param>
      public bool Equals( ProjectStatusHistory other) {
         if(!base.Equals(other)) {
            return false;
         }
         // Two snapshots of the same status taken by different operations stay distinct, because
         // Operation is part of equality.
         return OriginalId == other.OriginalId && Operation == other.Operation;
      }

      /// <summary>
      /// Determines whether the specified object is equal to the current object.
      /// </summary>
      /// <param name="obj">An object to compare to the current object.</param>
      /// <returns>true if the specified object  is equal to the current object; otherwise, false.</returns>
      public override bool Equals( object obj) {
         if(ReferenceEquals(obj, this)) {
            return true;
         }
         if(obj == null) {
            return false;
         }
         // An exact type match keeps a ProjectStatus from ever equalling its history subclass, so
         // equality stays symmetric across the hierarchy.
         if(obj.GetType() != GetType()) {
            return false;
         }
         return Equals((ProjectStatusHistory)obj);
      }

      public static bool operator ==( ProjectStatusHistory obj1, ProjectStatusHistory obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         // Once reference equality has failed, a single null side means not equal, and Equals is
         // never called on null.
         if(ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) {
            return false;
         }
         return obj1.Equals(obj2);
      }

      public static bool operator !=( ProjectStatusHistory obj1, ProjectStatusHistory obj2) {
         return !(obj1 == obj2);
      }

      public static bool operator ==( ProjectStatusHistory obj1, object obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         if(ReferenceEquals(obj1, null) || obj2 == null) {
            return false;
         }
         return obj1.Equals(obj2);
      }

      public static bool operator !=( ProjectStatusHistory obj1, object obj2) {
         return !(obj1 == obj2);
      }

      public static bool operator ==( object obj1, ProjectStatusHistory obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         if(obj1 == null || ReferenceEquals(obj2, null)) {
            return false;
         }
         // Equality is delegated to the typed operand, so the result is the same whichever side
         // the history object is on.
         return obj2.Equals(obj1);
      }

      public static bool operator !=( object obj1, ProjectStatusHistory obj2) {
         return !(obj1 == obj2);
      }

      /// <summary>
      /// Serves as the default hash function.
      /// </summary>
      /// <returns>A hash code for the current object.</returns>
      public override int GetHashCode() {
         unchecked {
            // Each step multiplies by the odd constant 397 and XORs in the next field, so the
            // order of fields changes the hash. Unchecked lets the multiply wrap instead of
            // throwing.
            return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
         }
      }
   }
}
