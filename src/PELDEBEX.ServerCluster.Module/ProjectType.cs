using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
// ReSharper disable InconsistentNaming
// ReSharper disable CheckNamespace
namespace PELDEBEX.ServerCluster.Module {
   /// <summary>
   /// A project type with display name, icon index, default flag and sort position. The Item and
   /// Field attributes map it to its storage fields by name.
   /// </summary>
   [Serializable]
   [DataContract]
   [Item("ProjectType", false, new string[] { })]
   public class ProjectType: ObjectBase, IEquatable<ProjectType>, IDefault, IOrderIndex, IName {
      [DataMember]
      [Field("Name")]
      public String Name {
         get;
         set;
      }

      [DataMember]
      [Field("IconIndex")]
      public Int32 IconIndex {
         get;
         set;
      }

      [DataMember]
      [Field("IsDefault")]
      public Boolean IsDefault {
         get;
         set;
      }

      [DataMember]
      [Field("OrderIndex")]
      public Int32 OrderIndex {
         get;
         set;
      }
      
      /// <summary>
      /// Returns a string that represents the current object.
      /// </summary>
      /// <returns>
      /// A string that represents the current object.
      /// </returns>
      public override string ToString() {
         // This can return null when Name is unset.
         return Name;
      }

      /// <summary>
      /// Determines whether the specified object is equal to the current object.
      /// </summary>
      /// <param name="other">An object to compare to the current object.</param>
      /// <returns>true if the specified object  is equal to the current object; otherwise, false.</returns>
      public bool Equals( ProjectType other) {
         if(!base.Equals(other)) {
            return false;
         }
         // All four fields must match, so changing only the order or the default flag makes two
         // types different.
         return Name == other.Name && IconIndex == other.IconIndex && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex;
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
         // Without an exact type match, a ProjectTypeHistory could equal a ProjectType one way but
         // not the other.
         if(obj.GetType() != GetType()) {
            return false;
         }
         return Equals((ProjectType)obj);
      }

      public static bool operator ==( ProjectType obj1, ProjectType obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         if(ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) {
            return false;
         }
         return obj1.Equals(obj2);
      }

      public static bool operator !=( ProjectType obj1, ProjectType obj2) {
         return !(obj1 == obj2);
      }

      public static bool operator ==( ProjectType obj1, object obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         // Once reference equality has failed, a null side on either operand means not equal.
         if(ReferenceEquals(obj1, null) || obj2 == null) {
            return false;
         }
         return obj1.Equals(obj2);
      }

      public static bool operator !=( ProjectType obj1, object obj2) {
         return !(obj1 == obj2);
      }

      public static bool operator ==( object obj1, ProjectType obj2) {
         if(ReferenceEquals(obj1, obj2)) {
            return true;
         }
         if(obj1 == null || ReferenceEquals(obj2, null)) {
            return false;
         }
         // Equality is delegated to the typed operand, so the result does not depend on operand
         // order.
         return obj2.Equals(obj1);
      }

      public static bool operator !=( object obj1, ProjectType obj2) {
         return !(obj1 == obj2);
      }

      /// <summary>
      /// Serves as the default hash function.
      /// </summary>
      /// <returns>A hash code for the current object.</returns>
      public override int GetHashCode() {
         unchecked {
            // Every field used by Equals feeds the hash here, Name through a helper that accepts
            // null. Keep this list in step with Equals.
            return (((base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name)) * 397 ^ IconIndex.GetHashCode()) * 397 ^ IsDefault.GetHashCode()) * 397 ^ OrderIndex.GetHashCode();
         }
      }
   }
}
