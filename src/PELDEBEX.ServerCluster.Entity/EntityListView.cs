using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Entity
{
   /// <summary>
   /// Represents an Entity list view base to inherit from.
   /// </summary>
   [Serializable]
   public class EntityListView : NotifiableObject, IEntityListView, IId
   {
      #region Fields

      private AccessRight m_accessRight;

      private Guid m_id;
      private Guid m_ownerId;
      private int m_version;

      private DateTime m_timestamp;
      private Guid m_createdBy;
      private DateTime m_createdOn;
      private Guid m_modifiedBy;
      private DateTime m_modifiedOn;
      private bool m_isRemoved;

      #endregion

      #region Constructors

      protected EntityListView() { }

      /// <summary>
      /// Takes a lightweight copy of the entity's shared fields. It writes the backing fields
      /// directly, so no change notice is raised during construction, and IsRemoved stays false.
      /// </summary>
      protected EntityListView(IEntityBase entityBase)
      {
         m_accessRight = entityBase.AccessRight;
         m_id = entityBase.Id;
         m_ownerId = entityBase.OwnerId;
         m_version = entityBase.Version;
         m_timestamp = entityBase.Timestamp;
         m_createdBy = entityBase.CreatedBy;
         m_createdOn = entityBase.CreatedOn;
         m_modifiedBy = entityBase.ModifiedBy;
         m_modifiedOn = entityBase.ModifiedOn;
      }

      #endregion

      #region Properties

      /// <summary>
      /// Gets or sets the identifier.
      /// </summary>
      /// <value>
      /// The identifier.
      /// </value>
      [DataMember]
      public Guid Id
      {
         get { return m_id; }
         set { this.SetValue(ref m_id, value, () => this.Id); }
      }

      /// <summary>
      /// Gets or sets the owner id.
      /// </summary>
      /// <value>
      /// The owner id.
      /// </value>
      [DataMember]
      public Guid OwnerId
      {
         get { return m_ownerId; }
         set { this.SetValue(ref m_ownerId, value, () => this.OwnerId); }
      }

      /// <summary>
      /// Gets or sets the version.
      /// </summary>
      /// <value>
      /// The version.
      /// </value>
      [DataMember]
      public int Version
      {
         get { return m_version; }
         set { this.SetValue(ref m_version, value, () => this.Version); }
      }

      /// <summary>
      /// Gets or sets the timestamp.
      /// </summary>
      /// <value>
      /// The timestamp.
      /// </value>
      DateTime IObjectBase<Guid>.Timestamp
      {
         get { return m_timestamp; }
         // The property-name expression has to cast to the interface, because the explicit member
         // cannot be named through this.
         set { this.SetValue(ref m_timestamp, value, () => ((IObjectBase<Guid>)this).Timestamp); }
      }

      /// <summary>
      /// Gets or sets the created by.
      /// </summary>
      /// <value>
      /// The created by.
      /// </value>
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
      [DataMember]
      public DateTime CreatedOn
      {
         get { return m_createdOn; }
         set { this.SetValue(ref m_createdOn, value, () => this.CreatedOn); }
      }

      /// <summary>
      /// Gets or sets the modified by.
      /// </summary>
      /// <value>
      /// The modified by.
      /// </value>
      [DataMember]
      public Guid ModifiedBy
      {
         get { return m_modifiedBy; }
         set { this.SetValue(ref m_modifiedBy, value, () => this.ModifiedBy); }
      }

      /// <summary>
      /// Gets or sets the modified on.
      /// </summary>
      /// <value>
      /// The modified on.
      /// </value>
      [DataMember]
      public DateTime ModifiedOn
      {
         get { return m_modifiedOn; }
         set { this.SetValue(ref m_modifiedOn, value, () => this.ModifiedOn); }
      }

      /// <summary>
      /// Marks a row whose entity was removed, so a bound list can react through the change notice.
      /// Neither constructor copies it from the entity.
      /// </summary>
      [DataMember]
      public bool IsRemoved
      {
         get { return m_isRemoved; }
         set { this.SetValue(ref m_isRemoved, value, () => this.IsRemoved); }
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
         get { return m_accessRight; }
         set { this.SetValue(ref m_accessRight, value, () => this.AccessRight); }
      }

      #endregion
   }
}
