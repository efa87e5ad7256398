/*
 * Holds one project's row for a list view: its name, ticket id, index-update method, comment,
 * allowed item panels, three edit flags, percent complete and project type. Each property is a
 * data-contract member backed by its own private field. Every setter, instead of assigning
 * directly, passes that field by reference to SetValue from EntityListView, along with the
 * property's own name.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

// ReSharper disable once CheckNamespace

namespace PELDEBEX.ServerCluster.Module {
   [Serializable]
   [DataContract]
   public class ProjectListView: EntityListView {
      private string m_name;
      private string m_ticketId;
      private DBIndexUpdateMethod m_indexUpdate;
      private string m_comment;
      private ItemPanel m_allowItemPanels;
      private bool m_allowEditStatus;
      private bool m_allowEditPercentComplete;
      /// <summary>
      /// Kept separately from the status and percent flags; nothing in this class derives one flag
      /// from another.
      /// </summary>
      private bool m_allowEditAll;
      /// <summary>
      /// No range is enforced here; any decimal reaches SetValue unchanged.
      /// </summary>
      private decimal m_percentComplete;
      private ProjectType m_type;

      [DataMember]
      public string Name {
         get {
            return m_name;
         }
         set {
            // Each setter's string literal matches its property name exactly, so renaming a
            // property means updating this literal too.
            SetValue(ref m_name, value, "Name");
         }
      }

      [DataMember]
      public string TicketId {
         get {
            return m_ticketId;
         }
         set {
            SetValue( ref m_ticketId, value, "TicketId");
         }
      }

      [DataMember]
      public DBIndexUpdateMethod IndexUpdate {
         get {
            return m_indexUpdate;
         }
         set {
            SetValue( ref  m_indexUpdate, value, "IndexUpdate");
         }
      }

      [DataMember]
      public string Comment {
         get {
            return m_comment;
         }
         set {
            SetValue( ref m_comment, value, "Comment");
         }
      }

      [DataMember]
      public ItemPanel AllowItemPanels {
         get {
            return m_allowItemPanels;
         }
         set {
            SetValue( ref m_allowItemPanels, value, "AllowItemPanels");
         }
      }

      [DataMember]
      public bool AllowEditStatus {
         get {
            return m_allowEditStatus;
         }
         set {
            SetValue( ref m_allowEditStatus, value, "AllowEditStatus");
         }
      }

      [DataMember]
      public bool AllowEditPercentComplete {
         get {
            return m_allowEditPercentComplete;
         }
         set {
            SetValue( ref m_allowEditPercentComplete, value, "AllowEditPercentComplete");
         }
      }

      [DataMember]
      public bool AllowEditAll {
         get {
            return m_allowEditAll;
         }
         set {
            SetValue( ref m_allowEditAll, value, "AllowEditAll");
         }
      }

      [DataMember]
      public decimal PercentComplete {
         get {
            return m_percentComplete;
         }
         set {
            // Unlike the other properties, this value is a decimal, and no clamping or rounding
            // happens before SetValue.
            SetValue( ref m_percentComplete, value, "PercentComplete");
         }
      }

      [DataMember]
      public ProjectType Type {
         get {
            return m_type;
         }
         set {
            SetValue( ref m_type, value, "Type");
         }
      }
   }
}
