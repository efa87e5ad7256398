using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

// ReSharper disable once CheckNamespace

namespace PELDEBEX.ServerCluster.Module {
   /// <summary>
   /// A light header used to synchronise projects, which adds the ticket id to the base header's
   /// identity.
   /// </summary>
   [Serializable]
   [DataContract]
   public class ProjectSyncHeader: GuidIdSyncHeader {
      [DataMember]
      public string TicketId { get; set; }

      /// <summary>
      /// Determines whether the specified object is equal to the current object.
      /// </summary>
      /// <param name="other">An object to compare to the current object.</param>
      /// <returns>true if the specified object  is equal to the current object; otherwise, false.</returns>
      public bool Equals( ProjectSyncHeader other) {
         if(!base.Equals(other)) {
            return false;
         }
         // This is string equality by value, so two null ticket ids count as equal.
         return TicketId == other.TicketId;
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
         // A header of any other type, even a derived one, is never equal to this one.
         if(obj.GetType() != GetType()) {
            return false;
         }
         return Equals((ProjectSyncHeader)obj);
      }

      public static bool operator ==( ProjectSyncHeader obj1, ProjectSyncHeader obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         if(ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) {
            return false;
         }
         return obj1.Equals(obj2);
      }

      public static bool operator !=( ProjectSyncHeader obj1, ProjectSyncHeader obj2) {
         return !(obj1 == obj2);
      }

      public static bool operator ==( ProjectSyncHeader obj1, object obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         // Once reference equality has failed, either side being null means not equal.
         if(ReferenceEquals(obj1, null) || obj2 == null) {
            return false;
         }
         return obj1.Equals(obj2);
      }

      public static bool operator !=( ProjectSyncHeader obj1, object obj2) {
         return !(obj1 == obj2);
      }

      public static bool operator ==( object obj1, ProjectSyncHeader obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         if(obj1 == null || ReferenceEquals(obj2, null)) {
            return false;
         }
         // Equality is delegated to the typed operand, so the object-on-the-left overload agrees
         // with the others.
         return obj2.Equals(obj1);
      }

      public static bool operator !=( object obj1, ProjectSyncHeader obj2) {
         return !(obj1 == obj2);
      }

      /// <summary>
      /// Serves as the default hash function.
      /// </summary>
      /// <returns>A hash code for the current object.</returns>
      public override int GetHashCode() {
         unchecked {
            // GetObjectHashCode is used instead of TicketId.GetHashCode, so a null TicketId is
            // accepted here. Hash codes for equal headers must stay equal when fields are added to
            // Equals.
            return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(TicketId);
         }
      }
   }
}
