using System;
using System.Collections.Generic;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Main.Shell.Types;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework.Main.Shell.EventArgs
{
    /// <summary>Asks the business panel to show and select these navigator items of an entity type (and an item of theirs).</summary>
    public class SelectItemsArgs : System.EventArgs
    {
        public SelectItemsArgs(EntityType entityType, IList<IEntityItem> entityItems)
        {
            EntityType = entityType;
            EntityItems = entityItems;
        }

        public SelectItemsArgs(EntityType entityType, ItemType itemType, IList<IEntityItem> entityItems, object item) : this(entityType, entityItems)
        {
            ItemType = itemType;
            Item = item;
        }

        public EntityType EntityType { get; }
        public IList<IEntityItem> EntityItems { get; }
        public ItemType ItemType { get; }
        public object Item { get; }
    }

    /// <summary>Asks the shell to switch the navigator to a tab.</summary>
    public class ShowNavBarItemArgs : System.EventArgs
    {
        public ShowNavBarItemArgs(NavBarItemType navBarItemType)
        {
            NavBarItemType = navBarItemType;
        }

        public NavBarItemType NavBarItemType { get; }
    }

}

namespace PELDEBEX.Client.Framework.Main.Shell.Types
{
    public enum NavBarItemType
    {
        Contact,
        Company,
        Project,
        Calendar,
        Search
    }

    public static class Utils
    {
        /// <summary>The navigator tab that lists entities of the type (contacts for anything else).</summary>
        public static NavBarItemType ConvertEntityType(EntityType entityType)
        {
            switch (entityType)
            {
                case EntityType.Company: return NavBarItemType.Company;
                case EntityType.Project: return NavBarItemType.Project;
                case EntityType.Calendar: return NavBarItemType.Calendar;
                default: return NavBarItemType.Contact;
            }
        }

        public static NavBarItemType ConvertEntityType(ItemType itemType) =>
            Enum.TryParse(itemType.ToString(), out EntityType entityType) ? ConvertEntityType(entityType) : NavBarItemType.Search;
    }
}

namespace PELDEBEX.Client.Framework
{
    /// <summary>A list panel tells the shell's status bar how many items of a type it shows.</summary>
    public class SetItemCountArgs : System.EventArgs
    {
        public SetItemCountArgs(ItemType itemType, int count)
        {
            ItemType = itemType;
            Count = count;
        }

        public ItemType ItemType { get; }
        public int Count { get; }
    }

    /// <summary>A file could not be moved between the server and this machine.</summary>
    public class FileTransferException : Exception
    {
        public FileTransferException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}

namespace PELDEBEX.Client.Framework.DragDrop
{
    /// <summary>Asks a list panel to paste the dragged rows into an entity.</summary>
    public class PasteEventArgs<TListView> : System.EventArgs
    {
        public PasteEventArgs(DragItem<TListView> dragItem, PELDEBEX.ServerCluster.Object.Entity targetEntity)
        {
            DragItem = dragItem;
            TargetEntity = targetEntity;
        }

        public DragItem<TListView> DragItem { get; }
        public PELDEBEX.ServerCluster.Object.Entity TargetEntity { get; }
    }
}

namespace PELDEBEX.Client.Framework.DateBrowser.EventArgs
{
    /// <summary>The date browser's range changed.</summary>
    public class DateChangedEventArgs : System.EventArgs
    {
        public DateChangedEventArgs(PELDEBEX.Client.Config.DateValue value)
        {
            Value = value;
        }

        public PELDEBEX.Client.Config.DateValue Value { get; }
    }
}

namespace PELDEBEX.Client.Framework.Email.Editor.EventArgs
{
    /// <summary>Asks the mail module to compose a new message to the recipients, with the files attached.</summary>
    public class ComposeNewEmailEventArgs : System.EventArgs
    {
        public ComposeNewEmailEventArgs()
        {
        }

        public ComposeNewEmailEventArgs(IList<PELDEBEX.Utils.Mail.EmailRecipient> recipients, string subject, IEnumerable<string> attachedFiles)
        {
            Recipients = recipients;
            Subject = subject;
            AttachedFiles = attachedFiles == null ? null : new List<string>(attachedFiles);
        }

        public IList<PELDEBEX.Utils.Mail.EmailRecipient> Recipients { get; set; } = new List<PELDEBEX.Utils.Mail.EmailRecipient>();
        public string Subject { get; set; }
        public List<string> AttachedFiles { get; set; }
    }

    /// <summary>Asks the mail module to open a stored message.</summary>
    public class ViewEmailEventArgs : System.EventArgs
    {
        public ViewEmailEventArgs(Guid emailId, object owner)
        {
            EmailId = emailId;
            Owner = owner;
        }

        public Guid EmailId { get; }
        public object Owner { get; }
    }
}

namespace PELDEBEX.Client.Framework.Calendar.Editor.EventArgs
{
    /// <summary>Asks the calendar module to open an appointment.</summary>
    public class ViewAppointmentArgs : System.EventArgs
    {
        public ViewAppointmentArgs(Guid appointmentId)
        {
            AppointmentId = appointmentId;
        }

        public Guid AppointmentId { get; }
    }

    /// <summary>Asks the calendar module for a new appointment that follows up a note.</summary>
    public class ComposeNewNoteAppointmentArgs : System.EventArgs
    {
        public ComposeNewNoteAppointmentArgs(string title, IList<PELDEBEX.ServerCluster.Object.Entity> entities, Guid noteId, Guid userId)
        {
            Title = title;
            Entities = entities;
            NoteId = noteId;
            UserId = userId;
        }

        public string Title { get; }
        public IList<PELDEBEX.ServerCluster.Object.Entity> Entities { get; }
        public Guid NoteId { get; }
        public Guid UserId { get; }
    }
}

namespace PELDEBEX.Client.Framework.Main.Shell.EventArgs
{
    /// <summary>The calendar module's answer: the users whose calendars are shared with the signed-in user.</summary>
    public class ListSharedCalendarsArgs : System.EventArgs
    {
        public const string ACTIONNAME = "ListSharedCalendars";

        public ListSharedCalendarsArgs(IList<PELDEBEX.ServerCluster.Entity.UserShort> sharedCalendarOwners)
        {
            SharedCalendarOwners = sharedCalendarOwners;
        }

        public IList<PELDEBEX.ServerCluster.Entity.UserShort> SharedCalendarOwners { get; }
    }
}

namespace PELDEBEX.Client.Framework.Task
{
    /// <summary>Asks the task module for a new task linked to the entities (and to the note it follows up).</summary>
    public class CreateTaskEventArgs : PELDEBEX.Client.Panel.CreateEntityEventArgs
    {
        public CreateTaskEventArgs(string title, IList<PELDEBEX.ServerCluster.Object.Entity> entities) : base(title, entities)
        {
        }

        public Guid NoteId { get; set; }
        public Guid OpportunityId { get; set; }
        public Guid DocumentId { get; set; }
        public Guid PhoneId { get; set; }
        public string Description { get; set; }

        /// <summary>A file that the new task starts with attached (its name and stored file).</summary>
        public PELDEBEX.ServerCluster.Module.TaskAttachment TaskAttachment { get; set; }
    }
}

namespace PELDEBEX.Client.Framework.Opportunity.EventArgs
{
    /// <summary>Asks the opportunity module for a new opportunity linked to the entities (and to the note it follows up).</summary>
    public class CreateOpportunityEventArgs : PELDEBEX.Client.Panel.CreateEntityEventArgs
    {
        public CreateOpportunityEventArgs(string title, IList<PELDEBEX.ServerCluster.Object.Entity> entities) : base(title, entities)
        {
        }

        public Guid NoteId { get; set; }
        public Guid TaskId { get; set; }
        public Guid EmailId { get; set; }
        public Guid PhoneId { get; set; }
    }
}
