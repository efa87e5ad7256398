// Keys by which the screens name captions, actions, modules and events. No string tables ship with the client: a
// caption key is its own name, which is what the language service then shows; an action or event key is its own
// name too, the same on the side that registers it and on the side that calls it.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Language
{
    /// <summary>
    /// Every key in these classes is built with nameof, so renaming a constant also changes the
    /// string it holds, and with it the key sent to the language service and the caption shown.
    /// </summary>
    public static class LanguageKeys
    {
        public const string ActionRemove = nameof(ActionRemove);
        public const string CommonDeattachFrom = nameof(CommonDeattachFrom);
        public const string CommonLink = nameof(CommonLink);
        public const string CommonLinkedTo = nameof(CommonLinkedTo);
        public const string CommonLinkingTo = nameof(CommonLinkingTo);
        public const string Common_ItemHaveBeenRemoved = nameof(Common_ItemHaveBeenRemoved);
        /// <summary>
        /// Title_Warning holds "Title_Warning", which is a different key from
        /// LanguageConstant.TITLE_WARNING because the two differ in case.
        /// </summary>
        public const string Title_Warning = nameof(Title_Warning);
    }

    /// <summary>
    /// Creator here holds the same string as LanguageConstant.Creator, so both look up the same
    /// caption.
    /// </summary>
    public static class LanguageConst
    {
        public const string AreYouSureSaveTicketEditor = nameof(AreYouSureSaveTicketEditor);
        public const string Comment = nameof(Comment);
        public const string CreatingTime = nameof(CreatingTime);
        public const string ERROR_FROM_CALL_FUNCTION = nameof(ERROR_FROM_CALL_FUNCTION);
        public const string MsgOpenItemFail = nameof(MsgOpenItemFail);
        public const string TaskReminderFormDescription = nameof(TaskReminderFormDescription);
        public const string Creator = nameof(Creator);
        public const string New = nameof(New);
        public const string NewItemShared = nameof(NewItemShared);
        public const string Schedule = nameof(Schedule);
        public const string ConfirmSyncRoster = nameof(ConfirmSyncRoster);
        public const string ConfirmSyncRosterDes = nameof(ConfirmSyncRosterDes);
        public const string Select = nameof(Select);
    }

    public static class LanguageStringId
    {
        /// <summary>
        /// Holds "Appointment", the same key that ItemName.Appointment passes to the language
        /// service.
        /// </summary>
        public const string Appointment = nameof(Appointment);
        public const string ConfirmAllowEmptySubject = nameof(ConfirmAllowEmptySubject);
    }

    public static class LangCode
    {
        public const string AssignedTo = nameof(AssignedTo);
    }
}

namespace PELDEBEX.Client.Config
{
    /// <summary>The display names of the kinds of items, through the language service.</summary>
    public static partial class ItemName
    {
        /// <summary>
        /// Each property calls the language service on every read and caches nothing here, so
        /// callers get whatever string the service returns at that moment.
        /// </summary>
        public static string Appointment => LanguageService.GetString(nameof(Appointment));
        public static string AppointmentPlural => LanguageService.GetString(nameof(AppointmentPlural));
        public static string Call => LanguageService.GetString(nameof(Call));
        public static string CallPlural => LanguageService.GetString(nameof(CallPlural));
        public static string Document => LanguageService.GetString(nameof(Document));
        public static string DocumentPlural => LanguageService.GetString(nameof(DocumentPlural));
        public static string Email => LanguageService.GetString(nameof(Email));
        public static string Estimate => LanguageService.GetString(nameof(Estimate));
        public static string EmailPlural => LanguageService.GetString(nameof(EmailPlural));
        public static string Gathering => LanguageService.GetString(nameof(Gathering));
        public static string GatheringPlural => LanguageService.GetString(nameof(GatheringPlural));
        public static string Invoice => LanguageService.GetString(nameof(Invoice));
        public static string InvoicePlural => LanguageService.GetString(nameof(InvoicePlural));
        public static string Note => LanguageService.GetString(nameof(Note));
        public static string NotePlural => LanguageService.GetString(nameof(NotePlural));
        public static string Opportunity => LanguageService.GetString(nameof(Opportunity));
        public static string OpportunityPlural => LanguageService.GetString(nameof(OpportunityPlural));
        public static string Roster => LanguageService.GetString(nameof(Roster));
        public static string RosterPlural => LanguageService.GetString(nameof(RosterPlural));
        public static string SavedSearch => LanguageService.GetString(nameof(SavedSearch));
        public static string SavedSearchPlural => LanguageService.GetString(nameof(SavedSearchPlural));
        public static string Task => LanguageService.GetString(nameof(Task));
        public static string TaskPlural => LanguageService.GetString(nameof(TaskPlural));
        public static string Ticket => LanguageService.GetString(nameof(Ticket));
        public static string TicketPlural => LanguageService.GetString(nameof(TicketPlural));
        public static string Waybill => LanguageService.GetString(nameof(Waybill));
        public static string WaybillPlural => LanguageService.GetString(nameof(WaybillPlural));
    }

    /// <summary>The font that the rich-text editors start with.</summary>
    public static class EditorConfig
    {
        /// <summary>
        /// Being a const, this value is copied into callers in other assemblies, which keep the old
        /// font until they are rebuilt.
        /// </summary>
        public const string DefaultFont = "Tahoma";
        public const float DefaultFontSize = 10;
    }
}

namespace PELDEBEX.Client.Framework
{
    public static class MiscActionConst
    {
        /// <summary>The note editor module, which the note panels ask to edit a note (MiscIdConst.Edit).</summary>
        public const string EditNote = "Note.Modules.Editor";
        public const string ListSharedCalendars = nameof(ListSharedCalendars);
    }

    public static class MiscIdConst
    {
        /// <summary>
        /// Aliases Actions.Edit, so its value always follows that constant.
        /// </summary>
        public const string Edit = Actions.Edit;
    }

    public static class ProductConst
    {
        public const string IC_ProductPlan = nameof(IC_ProductPlan);
    }

    public static class ModuleNames
    {
        public const string Business = nameof(Business);
    }


    public static class RelationEntityCommands
    {
        public const string EditGathering = nameof(EditGathering);
    }

    public static class CalendarModule
    {
        /// <summary>
        /// Unlike the nameof keys beside it, this is a dotted module name and not the constant's
        /// own identifier.
        /// </summary>
        public const string Note = "Calendar.Modules.Note";
        public const string ComposeNewNoteAppointment = nameof(ComposeNewNoteAppointment);
    }

    public static class TaskModule
    {
        public const string CreateTask = nameof(CreateTask);
    }

    public static class OpportunityModule
    {
        public const string CreateOpportunity = nameof(CreateOpportunity);
        public const string EVENT_ON_DATABASE_TABLE_OpportunityMeta_DB_CHANGED = nameof(EVENT_ON_DATABASE_TABLE_OpportunityMeta_DB_CHANGED);
    }
}

namespace PELDEBEX.Client.Framework.DragDrop
{
    public static class DragDropDataFormats
    {
        /// <summary>
        /// Equals the string of System.Windows.Forms.DataFormats.FileDrop, so data dropped from the
        /// shell can be matched with either.
        /// </summary>
        public const string FileDrop = "FileDrop";
    }
}

namespace PELDEBEX.Client.Icon
{
    /// <summary>The icons the shell shows for files, by extension (blank placeholders, as all the client's icons).</summary>
    public class ShellIconList
    {
        /// <summary>
        /// Created once, when the type is first used, and shared by every caller of InstanceOf.
        /// </summary>
        private static readonly ShellIconList instance = new ShellIconList();
        /// <summary>
        /// Keyed by lower-cased extension; an entry is added for each new key and none is ever
        /// removed.
        /// </summary>
        private readonly Dictionary<string, Image> icons = new Dictionary<string, Image>();

        public static ShellIconList InstanceOf() => instance;

        /// <summary>
        /// The image returned is the cached one, shared by every caller asking for that extension,
        /// so a caller that disposes it leaves a disposed image for later calls.
        /// </summary>
        public Image GetFileIcon(string extension)
        {
            // A null extension becomes the empty key, and ".PDF" becomes ".pdf"; a leading dot is
            // kept as given, so "pdf" and ".pdf" are separate keys.
            extension = (extension ?? string.Empty).ToLowerInvariant();
            if (!icons.TryGetValue(extension, out var icon))
            {
                // Stores and returns the same new 16x16 blank bitmap, so the first call for an
                // extension and every later call share one object.
                icons[extension] = icon = new Bitmap(16, 16);
            }
            return icon;
        }
    }
}

namespace PELDEBEX.Library.FormLibrary
{
    public static class Language
    {
        public const string CtrlNotePreviewerArchiveDate = nameof(CtrlNotePreviewerArchiveDate);
        public const string CtrlNotePreviewerNumber = nameof(CtrlNotePreviewerNumber);
        public const string CtrlNotePreviewerTitle = nameof(CtrlNotePreviewerTitle);
    }
}

namespace PELDEBEX.Client.Framework.Note.Global
{
    /// <summary>The note settings changed (or were read anew).</summary>
    public class NoteSettingsEventArgs : System.EventArgs
    {
        public NoteSettingsEventArgs(PELDEBEX.ServerCluster.Module.NoteSettings noteSettings)
        {
            NoteSettings = noteSettings;
        }

        /// <summary>
        /// Set only in the constructor, so handlers see the settings that were passed in when the
        /// event was raised.
        /// </summary>
        public PELDEBEX.ServerCluster.Module.NoteSettings NoteSettings { get; }
    }
}
