using PELDEBEX.Client.Language;
// Namespaces that the phone screens import but whose types are in no file of the first commit (and that nothing here uses).
namespace PELDEBEX.Client.Framework.Person.Editor.Controls { }
namespace PELDEBEX.Client.Global.Events { }
namespace PELDEBEX.Client.Properties { }
namespace PELDEBEX.Client.Config.DataObject { }
namespace PELDEBEX.Client.Framework.Contact { }
namespace PELDEBEX.Client.Framework.Message { }
namespace PELDEBEX.Client.Framework.Phone { }
namespace PELDEBEX.Client.Framework.LinkedHistory.Panel.EventArgs { }
namespace PELDEBEX.Client.Icon.Utility { }

namespace PELDEBEX.Client.Framework.Phone
{
    /// <summary>Asks the call editor for a new call linked to the entities.</summary>
    public class CreatePhoneEventArgs : PELDEBEX.Client.Panel.CreateEntityEventArgs
    {
        public CreatePhoneEventArgs(string title, System.Collections.Generic.IList<PELDEBEX.ServerCluster.Object.Entity> entities = null) : base(title, entities) { }
    }
}

namespace PELDEBEX.Client.Framework.Contact
{
    /// <summary>The contact editor, which the list panels ask for a new contact made from a call's or a text's number.</summary>
    public interface IContactEditService
    {
        PELDEBEX.ServerCluster.Client.ContactLong CreateDefaultContactLong();

        /// <summary>Lets the user complete the contact; returns it as saved, or null when nothing is saved.</summary>
        PELDEBEX.ServerCluster.Client.ContactLong PopulateContactLong(PELDEBEX.ServerCluster.Client.ContactLong contactLong);
    }

    /// <summary>
    /// The contact editor service that the client start registers: the contact card editor is not in the first commit,
    /// so a new contact is the signed-in user's and is saved as the call or text filled it in.
    /// </summary>
    public class ContactEditService : IContactEditService
    {
        public PELDEBEX.ServerCluster.Client.ContactLong CreateDefaultContactLong() =>
            new PELDEBEX.ServerCluster.Client.ContactLong { Contact = new PELDEBEX.ServerCluster.Entity.Contact { OwnerId = PELDEBEX.Client.Global.Global.LoginUserId } };

        public PELDEBEX.ServerCluster.Client.ContactLong PopulateContactLong(PELDEBEX.ServerCluster.Client.ContactLong contactLong)
        {
            var contact = contactLong.Contact;
            contact.Id = PELDEBEX.Client.Access.Proxy.ServerProvider.Server.ContactDB.SaveOrUpdate(new PELDEBEX.ServerCluster.Module.Contact
                { FirstName = contact.FirstName, LastName = contact.LastName, OwnerId = contact.OwnerId }).Id;
            return contactLong;
        }
    }
}

namespace PELDEBEX.Client.Config
{
    /// <summary>Which calls the call log shows: all, those without a voicemail (call history) or voicemails.</summary>
    public enum PhoneShowOptions
    {
        All,
        CallHistory,
        Voicemail
    }

    /// <summary>Which calls the call lists show, kept in PhoneFilter.xml in the client's data folder.</summary>
    public class PhoneFilter : ConfigFile<PhoneFilter>
    {
        public bool CreatedByMe { get; set; } = true;
        public bool SharedWithMe { get; set; } = true;
        public PhoneShowOptions ShowPhoneOptions { get; set; }
        public PELDEBEX.ServerCluster.Object.ItemDirection ShowDirectionOptions { get; set; } = PELDEBEX.ServerCluster.Object.ItemDirection.Both;
        public PELDEBEX.ServerCluster.Object.KnownUnknown ShowKnownUnknownOptions { get; set; }
    }
}

namespace PELDEBEX.Client.Framework.Phone
{
    /// <summary>Actions of the call modules: edit a call (the editor) and play the focused call's recording (the previewer).</summary>
    public static class PhoneAction
    {
        public const string Edit = Actions.Edit;
        public const string PlayRecordingOrVoicemail = "Phone.Modules.Play";
    }

    /// <summary>The editor modules that a call's follow-up items are made in.</summary>
    public static class PhoneActionName
    {
        public const string PerformCreateCollabotation = "Note.Modules.Editor";
        public const string PerformCreateOpportunity = "Opportunity.Modules.Editor";
        public const string PerformCreateTask = "Task.Modules.Editor";
        public const string PerformComposeAppointment = ModuleInfo.CalendarModule;
    }

    /// <summary>The editors' action: make a new item from a CreateEntityEventArgs.</summary>
    public static class ApplicationActionName
    {
        public const string CreateLocal = nameof(CreateLocal);
    }

    public static class CalendarAction
    {
        public const string ListSharedCalendars = PELDEBEX.Client.Framework.Main.Shell.EventArgs.ListSharedCalendarsArgs.ACTIONNAME;
    }
}

namespace PELDEBEX.Client.Framework.Calendar.Editor.EventArgs
{
    /// <summary>Asks the calendar module for a new appointment that follows up a call.</summary>
    public class ComposeNewPhoneAppointmentArgs : System.EventArgs
    {
        public ComposeNewPhoneAppointmentArgs(string title, System.Collections.Generic.IList<PELDEBEX.ServerCluster.Object.Entity> entities, System.Guid phoneId, System.Guid userId)
        {
            Title = title;
            Entities = entities;
            PhoneId = phoneId;
            UserId = userId;
        }

        public string Title { get; }
        public System.Collections.Generic.IList<PELDEBEX.ServerCluster.Object.Entity> Entities { get; }
        public System.Guid PhoneId { get; }
        public System.Guid UserId { get; }
    }
}

namespace PELDEBEX.Client.Language
{
    /// <summary>Words the call screens show, through the language service.</summary>
    public static class ParticleList
    {
        public const string Comment = nameof(Comment);
        public const string PhoneCall = nameof(PhoneCall);
    }

    public static partial class LanguageItem
    {
        public const string Appointment = nameof(Appointment);
        public const string CallDateTime = nameof(CallDateTime);
        public const string CallDuration = nameof(CallDuration);
        public const string CallFrom = nameof(CallFrom);
        public const string CallFromNumber = nameof(CallFromNumber);
        public const string CallHistory = nameof(CallHistory);
        public const string CallHistoryAndVoicemail = nameof(CallHistoryAndVoicemail);
        public const string CallStatus = nameof(CallStatus);
        public const string CallTo = nameof(CallTo);
        public const string CallToNumber = nameof(CallToNumber);
        public const string CreateFollowUpTask = nameof(CreateFollowUpTask);
        public const string FollowUp = nameof(FollowUp);
        public const string ItemDirection = nameof(ItemDirection);
        public const string New = nameof(New);
        public const string NoRelatedItemForFollowUp = nameof(NoRelatedItemForFollowUp);
        public const string OtherCalendar = nameof(OtherCalendar);
        public const string Voicemail = nameof(Voicemail);
    }
}

namespace App.Interop
{
    /// <summary>
    /// The obfuscator's hidden-string table of the call details (strings the code reads by number). The table is not
    /// part of the program and its strings are not recovered: DecryptString returns a marker naming the number.
    /// </summary>
    public static class CryptoHelper
    {
        public static string DecryptString(int id) => "CryptoHelper." + id;
    }
}

namespace PELDEBEX.Client.Framework
{
    /// <summary>What the list panels do with navigator items.</summary>
    public static class ItemAction
    {
        /// <summary>Asks for a new task linked to the items (a follow-up).</summary>
        public static void TaskTemplate(System.Collections.Generic.IList<Framework.Business.IEntityItem> items)
        {
            var entities = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(items, item => item.Entity));
            Actions.PerformAction(TaskModule.CreateTask, PELDEBEX.Client.Panel.Module.Default, PELDEBEX.Client.Global.Global.FrmMain,
                new Task.CreateTaskEventArgs(Config.ItemName.Task, entities));
        }
    }
}

namespace PELDEBEX.Client.Config
{
    public static partial class ItemName
    {
        public static string Phone => LanguageService.GetString(nameof(Phone));
        public static string PhonePlural => LanguageService.GetString(nameof(PhonePlural));
    }

    public partial class ItemList
    {
        public ItemListConfig PhoneConfig { get; set; } = new ItemListConfig();
        public static ItemListConfig Phone => InstanceOf().PhoneConfig;
    }
}

namespace PELDEBEX.Client.Language
{
    public static class Constants
    {
        public const string UNKNOWN = "Unknown";
    }
}

namespace PELDEBEX.Client.Panel
{
    public static partial class ModuleName
    {
        public const string Editor = "Phone.Modules.Editor";
    }
}
