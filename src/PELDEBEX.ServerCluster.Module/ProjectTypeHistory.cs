using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

// ReSharper disable once CheckNamespace

namespace PELDEBEX.ServerCluster.Module {
   /// <summary>
   /// A history snapshot of a project type. It inherits all type fields and adds the original id
   /// and the operation performed.
   /// </summary>
   [Serializable]
   [DataContract]
   public class ProjectTypeHistory: ProjectType, IHistoryBase {
      [DataMember]
      public Guid OriginalId { get; set; }

      [DataMember]
      public AccessOperation Operation { get; set; }

      /// <summary>
      /// Determines whether this instance and a different instance are equal.
      /// </summary>
      /// <param name="other">An instance to compare to the current instance.</param>
      public bool Equals( ProjectTypeHistory other) {
         if(!base.Equals(other)) {
            return false;
         }
         // Snapshots that differ only by Operation are unequal, so separate history entries never
         // merge.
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
         // This keeps a snapshot from equalling a live ProjectType that has the same field values.
         if(obj.GetType() != GetType()) {
            return false;
         }
         return Equals((ProjectTypeHistory)obj);
      }

      public static bool operator ==( ProjectTypeHistory obj1, ProjectTypeHistory obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         if(ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) {
            return false;
         }
         return obj1.Equals(obj2);
      }

      public static bool operator !=( ProjectTypeHistory obj1, ProjectTypeHistory obj2) {
         return !(obj1 == obj2);
      }

      public static bool operator ==( ProjectTypeHistory obj1, object obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         // Once reference equality has failed, either side being null means not equal.
         if(ReferenceEquals(obj1, null) || obj2 == null) {
            return false;
         }
         return obj1.Equals(obj2);
      }

      public static bool operator !=( ProjectTypeHistory obj1, object obj2) {
         return !(obj1 == obj2);
      }

      public static bool operator ==( object obj1, ProjectTypeHistory obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         if(obj1 == null || ReferenceEquals(obj2, null)) {
            return false;
         }
         // Equality is delegated to the typed operand, so operand order does not matter.
         return obj2.Equals(obj1);
      }

      public static bool operator !=( object obj1, ProjectTypeHistory obj2) {
         return !(obj1 == obj2);
      }

      /// <summary>
      /// Serves as the default hash function.
      /// </summary>
      /// <returns>A hash code for the current object.</returns>
      public override int GetHashCode() {
         unchecked {
            // The hash extends the ProjectType hash with the two history fields, in the same order
            // as Equals.
            return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
         }
      }
   }
}
