using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

// ReSharper disable once CheckNamespace

namespace PELDEBEX.ServerCluster.Module {
   /// <summary>
   /// A sync header for one link between a project and a category. Both ids take part in identity,
   /// so each pair is compared as its own entry.
   /// </summary>
   [Serializable]
   [DataContract]
   public class ProjectToCategorySyncHeader: GuidIdSyncHeader {
      [DataMember]
      public Guid ProjectId { get; set; }

      [DataMember]
      public Guid CategoryId { get; set; }

      /// <summary>
      /// Determines whether the specified object is equal to the current object.
      /// </summary>
      /// <param name="other">An object to compare to the current object.</param>
      /// <returns>true if the specified object  is equal to the current object; otherwise, false.</returns>
      public bool Equals( ProjectToCategorySyncHeader other) {
         if(!base.Equals(other)) {
            return false;
         }
         // A link is equal to another only when the base header, the project and the category all
         // match.
         return ProjectId == other.ProjectId && CategoryId == other.CategoryId;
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
         // An exact type match keeps this header from equalling another GuidIdSyncHeader subclass
         // that happens to have the same base fields.
         if(obj.GetType() != GetType()) {
            return false;
         }
         return Equals((ProjectToCategorySyncHeader)obj);
      }

      public static bool operator ==( ProjectToCategorySyncHeader obj1, ProjectToCategorySyncHeader obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         if(ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) {
            return false;
         }
         return obj1.Equals(obj2);
      }

      public static bool operator !=( ProjectToCategorySyncHeader obj1, ProjectToCategorySyncHeader obj2) {
         return !(obj1 == obj2);
      }

      public static bool operator ==( ProjectToCategorySyncHeader obj1, object obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         // Once reference equality has failed, a null side on either operand means not equal.
         if(ReferenceEquals(obj1, null) || obj2 == null) {
            return false;
         }
         return obj1.Equals(obj2);
      }

      public static bool operator !=( ProjectToCategorySyncHeader obj1, object obj2) {
         return !(obj1 == obj2);
      }

      public static bool operator ==( object obj1, ProjectToCategorySyncHeader obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         if(obj1 == null || ReferenceEquals(obj2, null)) {
            return false;
         }
         // Equality is delegated to the typed operand, so operand order does not change the
         // result.
         return obj2.Equals(obj1);
      }

      public static bool operator !=( object obj1, ProjectToCategorySyncHeader obj2) {
         return !(obj1 == obj2);
      }

      /// <summary>
      /// Serves as the default hash function.
      /// </summary>
      /// <returns>A hash code for the current object.</returns>
      public override int GetHashCode() {
         unchecked {
            // The fields are combined in the same order that Equals compares them, multiplying by
            // 397 between steps. Unchecked allows overflow to wrap.
            return (base.GetHashCode() * 397 ^ ProjectId.GetHashCode()) * 397 ^ CategoryId.GetHashCode();
         }
      }
   }
}
