#region Using Directive

using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

#endregion

namespace PELDEBEX.ServerCluster.Entity
{
   /// <summary>
   /// Represents an entity base to inherit from.
   /// </summary>
   [Serializable]
   [DataContract]
   public class EntityBase : ObjectBase, IEntityBase, IOwnerBase
   {
      #region Fields

      private Guid m_createdBy;
      private DateTime m_createdOn;
      private DateTime m_modifiedOn;
      private Guid m_modifiedBy;
      private Guid m_ownerId;
      private string m_displayName;

      #endregion

      #region Constructors

      protected EntityBase()
      {
      }

      /// <summary>
      /// Copies the shared audit fields back from a list view. DisplayName is not copied, so it
      /// keeps its default until a derived class sets it.
      /// </summary>
      protected EntityBase(IEntityListView entityListView)
      {
         this.AccessRight = entityListView.AccessRight;
         this.Id = entityListView.Id;
         this.OwnerId = entityListView.OwnerId;
         this.Version = entityListView.Version;
         this.Timestamp = entityListView.Timestamp;
         this.CreatedBy = entityListView.CreatedBy;
         this.CreatedOn = entityListView.CreatedOn;
         this.ModifiedBy = entityListView.ModifiedBy;
         this.ModifiedOn = entityListView.ModifiedOn;
      }

      #endregion

      #region Properties

      /// <summary>
      /// Gets or sets the created by.
      /// </summary>
      /// <value>
      /// The created by.
      /// </value>
      [Field("CreatedBy")]
      [DataMember]
      public Guid CreatedBy
      {
         get { return m_createdBy; }
         set { this.SetValue(ref m_createdBy, value, () => this.CreatedBy); }
      }

      /// <summary>
      /// Gets or sets the created on.
      /// </summary>
      /// <value>
      /// The created on.
      /// </value>
      [Field("CreatedOn")]
      [DataMember]
      public DateTime CreatedOn
      {
         get { return m_createdOn; }
         set { this.SetValue(ref m_createdOn, value, () => this.CreatedOn); }
      }
      
      /// <summary>
      /// Gets or sets the modified on.
      /// </summary>
      /// <value>
      /// The modified on.
      /// </value>
      [Field("ModifiedOn")]
      [DataMember]
      public DateTime ModifiedOn
      {
         get { return m_modifiedOn; }
         set { this.SetValue(ref m_modifiedOn, value, () => this.ModifiedOn); }
      }

      /// <summary>
      /// Gets or sets the modified by.
      /// </summary>
      /// <value>
      /// The modified by.
      /// </value>
      [Field("ModifiedBy")]
      [DataMember]
      public Guid ModifiedBy
      {
         get { return m_modifiedBy; }
         set { this.SetValue(ref m_modifiedBy, value, () => this.ModifiedBy); }
      }

      /// <summary>
      /// Gets or sets the owner id.
      /// </summary>
      /// <value>
      /// The owner id.
      /// </value>
      [Field("OwnerId")]
      [DataMember]
      public Guid OwnerId
      {
         get { return m_ownerId; }
         set { this.SetValue(ref m_ownerId, value, () => this.OwnerId); }
      }

      /// <summary>
      /// Gets or sets the display name.
      /// </summary>
      /// <value>
      /// The display name.
      /// </value>
      [DataMember]
      public virtual string DisplayName
      {
         get { return m_displayName; }
         set { this.SetValue(ref m_displayName, value, () => this.DisplayName); }
      }

      /// <summary>
      /// Gets or sets the access right.
      /// </summary>
      /// <value>
      /// The access right.
      /// </value>
      [DataMember]
      public AccessRight AccessRight
      {
         get;
         set;
      }

      #endregion

      #region Functions

      public bool Equals(EntityBase other)
      {
         // The base comparison runs first, so a false result there (including a null argument)
         // returns before the audit fields are read.
         if (!base.Equals(other)) return false;

         // DisplayName is left out of equality, so two entities that differ only by name compare
         // equal.
         return this.CreatedBy == other.CreatedBy && this.CreatedOn == other.CreatedOn && 
            this.ModifiedOn == other.ModifiedOn && this.ModifiedBy == other.ModifiedBy && 
            this.OwnerId == other.OwnerId && this.AccessRight == other.AccessRight;
      }

      public override bool Equals(object obj)
      {
         // Same reference is equal without a field comparison; a different runtime type is never
         // equal, even when the fields match.
         if (ReferenceEquals(obj, this)) return true;
         if (ReferenceEquals(obj, null)) return false;
         if (obj.GetType() != this.GetType()) return false;

         // The exact type check above makes this cast always succeed.
         var other = (EntityBase)obj;

         return this.Equals(other);
      }

      public override int GetHashCode()
      {
         // The multiply by 397 wraps on overflow; unchecked keeps a checked build from throwing.
         unchecked
         {
            // Mixes in the same fields that Equals compares, so equal entities give equal hash
            // codes. The values can change through their setters, so an entity used as a
            // dictionary key must not change afterwards.
            int hashCode = base.GetHashCode();
            hashCode = hashCode * 397 ^ this.CreatedBy.GetHashCode();
            hashCode = hashCode * 397 ^ this.CreatedOn.GetHashCode();
            hashCode = hashCode * 397 ^ this.ModifiedOn.GetHashCode();
            hashCode = hashCode * 397 ^ this.ModifiedBy.GetHashCode();
            hashCode = hashCode * 397 ^ this.OwnerId.GetHashCode();
            hashCode = hashCode * 397 ^ this.AccessRight.GetHashCode();

            return hashCode;
         }
      }

      #endregion
   }
}
