using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

// ReSharper disable once CheckNamespace

namespace PELDEBEX.ServerCluster.Module {
   /// <summary>
   /// A sync header for project types that carries only the name beyond the base header identity.
   /// </summary>
   [Serializable]
   [DataContract]
   public class ProjectTypeSyncHeader: GuidIdSyncHeader {
      [DataMember]
      public string Name { get; set; }

      /// <summary>
      /// Determines whether the specified object is equal to the current object.
      /// </summary>
      /// <param name="other">An object to compare to the current object.</param>
      /// <returns>true if the specified object  is equal to the current object; otherwise, false.</returns>
      public bool Equals( ProjectTypeSyncHeader other) {
         if(!base.Equals(other)) {
            return false;
         }
         // IsObjectEqual is called as an extension method, so it runs even when Name is null.
         return Name.IsObjectEqual(other.Name);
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
         // A header of a different type, even a related one, is never equal to this one.
         if(obj.GetType() != GetType()) {
            return false;
         }
         return Equals((ProjectTypeSyncHeader)obj);
      }

      public static bool operator ==( ProjectTypeSyncHeader obj1, ProjectTypeSyncHeader obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         if(ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) {
            return false;
         }
         return obj1.Equals(obj2);
      }

      public static bool operator !=( ProjectTypeSyncHeader obj1, ProjectTypeSyncHeader obj2) {
         return !(obj1 == obj2);
      }

      public static bool operator ==( ProjectTypeSyncHeader obj1, object obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         // Once reference equality has failed, either side being null means not equal.
         if(ReferenceEquals(obj1, null) || obj2 == null) {
            return false;
         }
         return obj1.Equals(obj2);
      }

      public static bool operator !=( ProjectTypeSyncHeader obj1, object obj2) {
         return !(obj1 == obj2);
      }

      public static bool operator ==( object obj1, ProjectTypeSyncHeader obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         if(obj1 == null || ReferenceEquals(obj2, null)) {
            return false;
         }
         // Equality is delegated to the typed operand, so the result is symmetric with the other
         // overloads.
         return obj2.Equals(obj1);
      }

      public static bool operator !=( object obj1, ProjectTypeSyncHeader obj2) {
         return !(obj1 == obj2);
      }

      /// <summary>
      /// Serves as the default hash function.
      /// </summary>
      /// <returns>A hash code for the current object.</returns>
      public override int GetHashCode() {
         unchecked {
            // GetObjectHashCode accepts a null Name here, matching the null handling in Equals.
            return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name);
         }
      }
   }
}
