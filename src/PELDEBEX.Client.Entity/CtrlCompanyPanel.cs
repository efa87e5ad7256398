/*
 * Drives the company list panel. It supplies the shared comparer and the per-row bind items, and
 * it loads companies through CompanyDB for a parent entity and relation. It decides which
 * context-menu commands, child panels and content panels apply to the current selection, and which
 * drag-drop effects a dropped object gets. Menu availability is layered. Feature switches and
 * selection count come first. Project ownership and edit-all rights come next, and the project's
 * per-panel flags come last. Deletion and enable/disable go straight to CompanyDB.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Main.BusinessPanel.DragItems;
using PELDEBEX.Client.Framework.Scan.LogPanel.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel;
using PELDEBEX.Client.Framework.DragDrop;
using PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs;
using PELDEBEX.Client.Framework.Entity.EntityPanel.Types;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Framework.Windows.DragItems;
using PELDEBEX.Client.Framework.Calendar.Action.EventArgs;
using PELDEBEX.Client.Framework.Email.Action.EventArgs;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.License;
using DragDropActionType = PELDEBEX.Client.Framework.DragDrop.DragDropAction;

namespace PELDEBEX.Client.Entity
{
    public class CtrlCompanyPanel : CtrlCompanyPanelBase
    {
        /// <summary>
        /// Identifies this panel to the framework as showing companies.
        /// </summary>
        public override EntityType PanelEntityType => EntityType.Company;

        /// <summary>
        /// Created once in the constructor and handed out on every request, so sort settings
        /// changed on it persist for the life of the panel.
        /// </summary>
        readonly EntityComparer _comparer;

        public override EntityComparer _GetEntityComparer()
        {
            return _comparer;
        }

        /// <summary>
        /// Every row gets a fresh CompanyBindItem, whose ImageIndex picks the row's icon.
        /// </summary>
        public override IListViewBindItem _NewBindItem()
        {
            return new CompanyBindItem();
        }

        /// <summary>
        /// Each flag starts from a feature switch and the selection count. Edit, Estimate, Invoice,
        /// Waybill and Ticket need exactly one item. MergeDuplicates needs two or more. Paste
        /// allows zero or one. ShowMap needs the Map feature plus either one selected item with
        /// non-empty address text or more than one selected item, since &amp;&amp; binds tighter
        /// than ||. The social and website commands read the single selected item's fields.
        /// </summary>
        protected override PanelMenus _GetPanelMenus(IEntityItem parentEntity, EntityRelationType parentRelation, IList<IEntityItem> selectedItems)
        {
            PanelMenus panelMenus = new PanelMenus
            {
                NewEmail = Global.Global.IsEnabled(ClientFeatureType.Email),
                NewSMS = Global.Global.IsEnabled(ClientFeatureType.SMS),
                NewAppointment = Global.Global.IsEnabled(ClientFeatureType.Calendar),
                NewNote = Global.Global.IsEnabled(ClientFeatureType.Note),
                NewRoster = Global.Global.IsEnabled(ClientFeatureType.Roster),
                AddRosterMember = selectedItems.Count != 0 && Global.Global.IsEnabled(ClientFeatureType.Roster),
                NewOpportunity = true,
                NewBulkEmail = Global.Global.IsEnabled(ClientFeatureType.BulkEmail) && selectedItems.Count != 0,
                NewBulkSMS = Global.Global.IsEnabled(ClientFeatureType.BulkSMS) && selectedItems.Count != 0,
                NewTask = true,
                NewTaskWorkflow = Global.Global.IsEnabled(ClientFeatureType.Workflow),
                NewEstimate = Global.Global.IsEnabled(ClientFeatureType.Finance) && selectedItems.Count == 1,
                NewInvoice = Global.Global.IsEnabled(ClientFeatureType.Finance) && selectedItems.Count == 1,
                NewWaybill = Global.Global.IsEnabled(ClientFeatureType.Waybill) && selectedItems.Count == 1,
                NewTicket = Global.Global.IsEnabled(ClientFeatureType.Ticket) && selectedItems.Count == 1,
                NewLetter = Global.Global.IsEnabled(ClientFeatureType.Letter) && selectedItems.Count != 0,
                NewPhoneCall = Global.Global.IsEnabled(ClientFeatureType.PhoneCall) && Global.Global.IfLineEnabled,
                Facebook = (selectedItems.Count == 1 && !string.IsNullOrEmpty(selectedItems[0].Facebook)),
                Twitter = (selectedItems.Count == 1 && !string.IsNullOrEmpty(selectedItems[0].Twitter)),
                LinkedIn = (selectedItems.Count == 1 && !string.IsNullOrEmpty(selectedItems[0].LinkedIn)),
                ShowMap = Global.Global.IsEnabled(ClientFeatureType.Map) && (selectedItems.Count == 1 && selectedItems[0].PostAddress != null && !string.IsNullOrEmpty(selectedItems[0].PostAddress.ToString()) || selectedItems.Count > 1),
                ShowWebsite = (selectedItems.Count == 1 && !string.IsNullOrEmpty(selectedItems[0].Website)),
                ShowSummary = Global.Global.IsEnabled(ClientFeatureType.Summary) && selectedItems.Count == 1,
                BulkEmailAnalytics = false,
                MergeDuplicates = selectedItems.Count > 1,
                CheckDuplicates = true,
                EnableDisable = selectedItems.Count != 0,
                ShowDisabled = true,
                Add = true,
                Edit = selectedItems.Count == 1,
                EditStatus = false,
                EditPercentComplete = false,
                Delete = selectedItems.Count != 0,
                Cut = selectedItems.Count != 0,
                Copy = selectedItems.Count != 0,
                CopyEmailAddress = selectedItems.Count != 0,
                CopyDetails = selectedItems.Count != 0,
                Paste = selectedItems.Count <= 1,
                PrintDetails = selectedItems.Count != 0,
                AddToProject = Global.Global.IsEnabled(ClientFeatureType.Application) && selectedItems.Count != 0 && !(parentRelation == EntityRelationType.Project),                
            };
            // Reads the panel's own ParentEntity property, not the parentEntity argument. Cut is
            // switched off whenever the hosting panel is an issue.
            if (ParentEntity != null && ParentEntity.EntityType == EntityType.Issue)//这里是指挂靠的上层面板，而不是Project面板！！！
                panelMenus.Cut = false;

            // Both start true, so outside a project relation the ownership gating below leaves
            // every flag unchanged.
            bool ifOwner = true;
            bool ifEditAll = true;
            // In a project relation, ifOwner drops when someone else owns the project, and
            // ifEditAll drops when the project disallows edit-all. Add, Edit, Delete, Cut and
            // Paste survive if either one still holds. For example, a non-owner on a project with
            // AllowEditAll off loses all five.
            if (parentRelation == EntityRelationType.Project && parentEntity != null && parentEntity.EntityType == EntityType.Project)
            {
                ProjectItem projectItem = (ProjectItem)parentEntity;
                if (projectItem.OwnerId != Global.Global.LoginUserId)
                    ifOwner = false;
                if (!projectItem.AllowEditAll)
                    ifEditAll = false;
            }
            panelMenus.Add = panelMenus.Add && (ifOwner || ifEditAll);
            panelMenus.Edit = panelMenus.Edit && (ifOwner || ifEditAll);
            panelMenus.Delete = panelMenus.Delete && (ifOwner || ifEditAll);
            panelMenus.Cut = panelMenus.Cut && (ifOwner || ifEditAll);
            panelMenus.CopyEmailAddress = panelMenus.CopyEmailAddress;
            panelMenus.Paste = panelMenus.Paste && (ifOwner || ifEditAll);
            // AddToProject is also cleared whenever the parent is a project, whatever the
            // relation.
            panelMenus.AddToProject = panelMenus.AddToProject && (parentEntity == null || parentEntity.EntityType != EntityType.Project);

            // Tests only the parent's type. With a project parent under another relation, ifOwner
            // is still true, so nothing below is restricted. A non-owner keeps each create command
            // only if the matching AllowItemPanels bit is set. Letters are gated by the
            // CombinedSales bit.
            if (parentEntity != null && parentEntity.EntityType == EntityType.Project) {
                ProjectItem projectItem = (ProjectItem)parentEntity;
                if (projectItem != null)
                {
                    bool allowEmail = ifOwner || (projectItem.AllowItemPanels & ProjectAllowItemPanelsFlag.CompanyEmail) != 0;
                    panelMenus.NewEmail = panelMenus.NewEmail && allowEmail;
                    bool allowMeeting = ifOwner || (projectItem.AllowItemPanels & ProjectAllowItemPanelsFlag.CompanyMeeting) != 0;
                    panelMenus.NewAppointment = panelMenus.NewAppointment && allowMeeting;
                    bool allowNote = ifOwner || (projectItem.AllowItemPanels & ProjectAllowItemPanelsFlag.CompanyNote) != 0;
                    panelMenus.NewNote = panelMenus.NewNote && allowNote;
                    bool allowLetter = ifOwner || (projectItem.AllowItemPanels & ProjectAllowItemPanelsFlag.CombinedSales) != 0;
                    panelMenus.NewLetter = panelMenus.NewLetter && allowLetter;
                    bool allowTask = ifOwner || (projectItem.AllowItemPanels & ProjectAllowItemPanelsFlag.CompanyTask) != 0;
                    panelMenus.NewTask = panelMenus.NewTask && allowTask;
                }
            }
            return panelMenus;
        }
        
        /// <summary>
        /// Builds a new map on every call. Contacts and compounds are related through System, and
        /// projects through Project.
        /// </summary>
        protected override IDictionary<EntityType, IList<EntityRelationType>> _GetChildPanelRelations()
        {
            Dictionary<EntityType, IList<EntityRelationType>> dic = new Dictionary<EntityType, IList<EntityRelationType>>();
            dic[EntityType.Contact] = new List<EntityRelationType>() { EntityRelationType.System };
            dic[EntityType.Compound] = new List<EntityRelationType>() { EntityRelationType.System };
            dic[EntityType.Project] = new List<EntityRelationType>() { EntityRelationType.Project };
            return dic;
        }
        
        /// <summary>
        /// Compound with System, matching one of the entries in the child-relation map.
        /// </summary>
        public override EntityType ChildPanelDefaultEntityType
        {
            get { return EntityType.Compound; }
        }

        public override EntityRelationType ChildPanelDefaultRelationType
        {
            get { return EntityRelationType.System; }
        }

        /// <summary>
        /// Returns an empty list unless exactly one company is selected. The list order follows the
        /// order of the adds, and Compound is always first.
        /// </summary>
        protected override IList<ItemType> _GetPanelContentItems(IEntityItem parentEntity, EntityRelationType parentRelation, IList<IEntityItem> selectedItems)
        {
            IList<ItemType> contentPanels = new List<ItemType>();
            if (selectedItems.Count != 1)
                return contentPanels;

            // Both flags are read only in the non-project branch. ifShareItems is set only for a
            // project parent, so it stays false there.
            bool ifSystem = selectedItems[0].IfSystem;
            bool ifShareItems = false;
            if (parentEntity != null && parentEntity.EntityType == EntityType.Project)
            {
                ifShareItems = ((ProjectItem)parentEntity).ShareItems;
            }

            contentPanels.Add(ItemType.Compound);
            // With a project parent, the project owner gets every feature-enabled panel. Anyone
            // else also needs the project's AllowItemPanels bit for email, calendar, note, task
            // and image.
            if (parentEntity != null && parentEntity.EntityType == EntityType.Project)
            {
                ProjectItem projectItem = (ProjectItem)parentEntity;
                contentPanels.Add(ItemType.Compound);

                if (projectItem.OwnerId == Global.Global.LoginUserId)
                {
                    if (Global.Global.IsEnabled(ClientFeatureType.Email))
                        contentPanels.Add(ItemType.Email);
                    if (Global.Global.IsEnabled(ClientFeatureType.Calendar))
                        contentPanels.Add(ItemType.Calendar);
                    if (Global.Global.IsEnabled(ClientFeatureType.Note))
                        contentPanels.Add(ItemType.Note);
                    contentPanels.Add(ItemType.Task);

                    if (Global.Global.IsEnabled(ClientFeatureType.Finance))
                        contentPanels.Add(ItemType.Book);
                    if (Global.Global.IsEnabled(ClientFeatureType.Waybill))
                        contentPanels.Add(ItemType.Bill);
                    // The SMS feature switch governs the WhatsApp panel in every branch.
                    if (Global.Global.IsEnabled(ClientFeatureType.SMS))
                        contentPanels.Add(ItemType.WhatsApp);

                    contentPanels.Add(ItemType.Img);
                }
                else
                {
                    if (Global.Global.IsEnabled(ClientFeatureType.Email) && (projectItem.AllowItemPanels & ProjectAllowItemPanelsFlag.CompanyEmail)!=0)
                        contentPanels.Add(ItemType.Email);
                    if (Global.Global.IsEnabled(ClientFeatureType.Calendar) && (projectItem.AllowItemPanels & ProjectAllowItemPanelsFlag.CompanyMeeting) != 0)
                        contentPanels.Add(ItemType.Calendar);
                    if (Global.Global.IsEnabled(ClientFeatureType.Note) && (projectItem.AllowItemPanels & ProjectAllowItemPanelsFlag.CompanyNote) != 0)
                        contentPanels.Add(ItemType.Note);
                    // For non-owners, the task panel also needs the Workflow feature, and at 319
                    // the image panel needs the Image feature. Finance, waybill and SMS panels
                    // depend on the feature switches alone.
                    if (Global.Global.IsEnabled(ClientFeatureType.Workflow) && (projectItem.AllowItemPanels & ProjectAllowItemPanelsFlag.CompanyTask) != 0)
                        contentPanels.Add(ItemType.Task);

                    if (Global.Global.IsEnabled(ClientFeatureType.Image) && (projectItem.AllowItemPanels & ProjectAllowItemPanelsFlag.CompanyImage) != 0)
                        contentPanels.Add(ItemType.Img);

                    if (Global.Global.IsEnabled(ClientFeatureType.Finance))
                        contentPanels.Add(ItemType.Book);
                    if (Global.Global.IsEnabled(ClientFeatureType.Waybill))
                        contentPanels.Add(ItemType.Bill);
                    if (Global.Global.IsEnabled(ClientFeatureType.SMS))
                        contentPanels.Add(ItemType.WhatsApp);
                }
            }
            else 
            {
                if (Global.Global.IsEnabled(ClientFeatureType.Email)) 
                    contentPanels.Add(ItemType.Email);
                if (Global.Global.IsEnabled(ClientFeatureType.Document))
                {
                    // Because ifShareItems is false in this branch, documents, calls and calendar
                    // appear exactly when the relation is not Project.
                    if (parentRelation != EntityRelationType.Project || !ifSystem && ifShareItems)
                        contentPanels.Add(ItemType.Document);
                }
                if (Global.Global.IsEnabled(ClientFeatureType.PhoneCall))
                {
                    if (parentRelation != EntityRelationType.Project || !ifSystem && ifShareItems)
                        contentPanels.Add(ItemType.Call);
                }
                if (Global.Global.IsEnabled(ClientFeatureType.Calendar))
                {
                    if (parentRelation != EntityRelationType.Project || !ifSystem && ifShareItems)
                        contentPanels.Add(ItemType.Calendar);
                }
                if (Global.Global.IsEnabled(ClientFeatureType.Note))
                    contentPanels.Add(ItemType.Note);
                contentPanels.Add(ItemType.Task);

                if (Global.Global.IsEnabled(ClientFeatureType.Finance))
                    contentPanels.Add(ItemType.Book);
                if (Global.Global.IsEnabled(ClientFeatureType.Waybill))
                    contentPanels.Add(ItemType.Bill);
                // The ticket panel is offered only outside a project parent.
                if (Global.Global.IsEnabled(ClientFeatureType.Ticket))
                    contentPanels.Add(ItemType.Ticket);
                if (Global.Global.IsEnabled(ClientFeatureType.SMS))
                    contentPanels.Add(ItemType.WhatsApp);
                contentPanels.Add(ItemType.Img);
            }        
            return contentPanels;
        }

        /// <summary>
        /// Matches the dropped object's exact runtime type against each branch in turn, so
        /// subclasses of the listed drag items are not matched. The first matching branch decides
        /// the effect, and unlisted types get None.
        /// </summary>
        protected override DragDropEffects _GetDropEffect(object dropObj, IEntityItem destItem)
        {
            Type dropType = dropObj.GetType();
            if (dropType == typeof(EntityDragItem) || dropType == typeof(EntityFromProjectDragItem) || dropType == typeof(ProjectToEntityDragItem))
            {
                EntityDragItem entityDragItem = (EntityDragItem)dropObj;
                if (destItem == null)
                    return DragDropEffects.None;//有些面板可能为空。例如：状态面板没有定义，只能从列表拖到列表
                // After these checks, Move is offered only when Shift alone is held and the drag
                // item allows Move. ModifierKeys must equal Keys.Shift exactly, so Shift+Ctrl
                // yields Link. Every other case falls back to Link, even when the item's actions
                // do not include it.
                if (!ChildPanelRelations.ContainsKey(entityDragItem.EntityType) || ChildPanelRelations[entityDragItem.EntityType].Count == 0)
                    return DragDropEffects.None;//子面板本身不支持。
                
                //按住shift键为移动，否则为链接
                if (ModifierKeys == Keys.Shift && (entityDragItem.DragDropAction & DragDropActionType.Move) > 0)
                    return DragDropEffects.Move;                    
                else
                    return DragDropEffects.Link;
            }
            else if (dropType == typeof(OleFileDragItem) || dropType == typeof(OutlookAttachmentDragItem) || dropType == typeof(UrlTextDragItem))
            {
                // Files, Outlook attachments and URL text are copied onto a specific company. They
                // are refused in a project relation or over empty space.
                if (ParentRelation == EntityRelationType.Project)
                    return DragDropEffects.None;
                else if (destItem != null)
                    return DragDropEffects.Copy;
                else
                    return DragDropEffects.None;
            }
            else if (dropType == typeof(DragItem<NewEmailEventArgs>))
            {
                if (this.ParentRelation == EntityRelationType.Project) // project面板中不允许拖放
                    return DragDropEffects.None;

                DragItem<NewEmailEventArgs> dragItem = dropObj as DragItem<NewEmailEventArgs>;
                DragDropEffects effect = DragDropEffects.None;
                // The effect is the union of what the drag item permits. For example, an action of
                // Move|Link yields Move|Link, while an action with neither yields None.
                if (dragItem != null)
                {
                    //如果拖动不是未知邮件，而是从邮件面板拖动过发件人，则必须要Drop到company面板中才启用
                    if (dragItem.ListViews[0].IsKnown && destItem == null)
                        return DragDropEffects.None;

                    if ((dragItem.DragDropAction & DragDropActionType.Move) > 0)
                        effect |= DragDropEffects.Move;
                    if ((dragItem.DragDropAction & DragDropActionType.Link) > 0)
                        effect |= DragDropEffects.Link;
                }
                return effect;
            }
            else if (dropType == typeof(DragItem<NewCalendarEventArgs>)
                || dropType == typeof(DragItem<NewScanEventArgs>) 
                || dropType == typeof(OleFileDragItem))
            {
                // Calendar and scan drags need a target company and no project relation, and they
                // never get Copy.
                DragDropEffects dropEffects = DragDropEffects.None;

                if (this.ParentRelation == EntityRelationType.Project) // project面板中不允许拖放
                    return dropEffects;

                if (destItem != null)
                {
                    IDragItem dragItem = dropObj as IDragItem;
                    if (dragItem != null)
                    {
                        if ((dragItem.DragDropAction & DragDropActionType.Move) > 0)
                            dropEffects |= DragDropEffects.Move;
                        if ((dragItem.DragDropAction & DragDropActionType.Link) > 0)
                            dropEffects |= DragDropEffects.Link;
                    }
                }
                return dropEffects;
            }
            else if (dropType == typeof(DragItem<DepotItem>))
            {
                // Depot items follow the same rules but may also offer Copy.
                DragDropEffects dropEffects = DragDropEffects.None;

                if (this.ParentRelation == EntityRelationType.Project) // project面板中不允许拖放
                    return dropEffects;

                if (destItem != null)
                {
                    IDragItem dragItem = dropObj as IDragItem;
                    if (dragItem != null)
                    {
                        if ((dragItem.DragDropAction & DragDropActionType.Move) > 0)
                            dropEffects |= DragDropEffects.Move;
                        if ((dragItem.DragDropAction & DragDropActionType.Link) > 0)
                            dropEffects |= DragDropEffects.Link;
                        if ((dragItem.DragDropAction & DragDropActionType.Copy) > 0)
                            dropEffects |= DragDropEffects.Copy;
                    }
                }
                return dropEffects;
            }
            else if (dropType == typeof(DragItem<NoteListView>)
                || dropType == typeof(DragItem<TaskListView>) 
                || dropType == typeof(DragItem<OpportunityListView>) 
                || dropType == typeof(DragItem<PhoneListView>) 
                || dropType == typeof(DragItem<TicketListView>) 
                || dropType == typeof(DragItem<SMSMainListView>)) 
            {
                // List-view drags have no project-relation check, unlike the branches above. They
                // need only a target company. An item allowing Link alone yields Link.
                DragDropEffects dropEffects = DragDropEffects.None;

                if (destItem != null)
                {
                    IDragItem dragItem = (IDragItem)dropObj;
                    if ((dragItem.DragDropAction & DragDropActionType.Move) > 0)
                        dropEffects |= DragDropEffects.Move;
                    if ((dragItem.DragDropAction & DragDropActionType.Link) > 0)
                        dropEffects |= DragDropEffects.Link;
                }
                return dropEffects;
            }
            return DragDropEffects.None;
        }

        /// <summary>
        /// Returns the companies CompanyDB relates to entityItem under the given relation.
        /// </summary>
        protected override IList<CompanyItem> _LoadEntities(IEntityItem entityItem, EntityRelationType relationType)
        {
            return CompanyDB.CompaniesFromEntity(entityItem, relationType);
        }

        /// <summary>
        /// Deletes by the entity's Id and passes this panel along to CompanyDB.
        /// </summary>
        public override void DeleteItem(IEntityItem entity)
        {
            CompanyDB.Delete(this, entity.Id);
        }

        /// <summary>
        /// Forwards the whole id list to CompanyDB in one call, with ifDisable choosing between
        /// enabling and disabling.
        /// </summary>
        public override void EnableDisable(EntityType entityType, System.Collections.Generic.IList<System.Guid> ids, bool ifDisable)
        {
            CompanyDB.EnableDisable(this, ids, ifDisable);
        }

        /// <summary>
        /// The comparer reads the saved company sort settings at this moment, so settings saved
        /// later apply only to panels built afterwards.
        /// </summary>
        public CtrlCompanyPanel(IMultiPanel parent) : base(parent) {
            _comparer = new CompanyComparer();
        }
    }
}
