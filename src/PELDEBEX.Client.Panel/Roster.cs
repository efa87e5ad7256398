using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

// Namespaces that the roster screens import but whose types are in no file of the first commit (and that nothing here uses).
namespace PELDEBEX.Server.Item { }
namespace PELDEBEX.Client.Framework.Servers { }
namespace PELDEBEX.Client.Access.Proxy.Common { }

namespace PELDEBEX.Client.Framework.Roster
{
    /// <summary>The rosters chosen in a list, to merge or to split into duplicates.</summary>
    public class MergeRosterArgs : System.EventArgs
    {
        public MergeRosterArgs(IList<RosterListView> rosterListViews)
        {
            RosterListViews = rosterListViews;
        }

        public IList<RosterListView> RosterListViews { get; }

        /// <summary>The window of the merge; one window for every merge (no single roster names it).</summary>
        public Guid RosterId => Guid.Empty;
    }

    /// <summary>What a roster's custom report lists and in which order.</summary>
    public enum CustomReportRosterType
    {
        Company,
        Invoice,
        Contact,
        MONIKER_ASC,
        NAME_ASC,
        GUBN_ASC,
        DiscountOffer,
        UnderlyingImporter,
        DataExtract
    }
}

namespace PELDEBEX.Client.Framework.Roster.EventArgs
{
    /// <summary>Asks for a new roster of the given contacts or companies.</summary>
    public class ComposeNewRosterArgs : PELDEBEX.Client.Panel.CreateEntityEventArgs
    {
        public ComposeNewRosterArgs(string title, IList<PELDEBEX.ServerCluster.Object.Entity> entities = null) : base(title, entities) { }

        /// <summary>The window of the new roster; a new roster has no id yet.</summary>
        public Guid RosterId => Guid.Empty;
    }

    /// <summary>Asks to add contacts or companies to a roster.</summary>
    public class AddRosterMemberArgs : PELDEBEX.Client.Panel.CreateEntityEventArgs
    {
        public AddRosterMemberArgs(Guid rosterId, IList<PELDEBEX.ServerCluster.Object.Entity> entities) : base(null, entities)
        {
            RosterId = rosterId;
        }

        public Guid RosterId { get; }
    }

    /// <summary>Asks for the print-label window of a roster.</summary>
    public class PrintLabelArgs : System.EventArgs
    {
        public PrintLabelArgs(ServerCluster.Module.Roster roster)
        {
            Roster = roster;
        }

        public ServerCluster.Module.Roster Roster { get; }
    }

    /// <summary>Asks for a roster's custom report in the given order.</summary>
    public class CustomReportArgs : System.EventArgs
    {
        public CustomReportArgs(ServerCluster.Module.Roster roster, CustomReportRosterType orderType)
        {
            Roster = roster;
            OrderType = orderType;
        }

        public ServerCluster.Module.Roster Roster { get; }

        public CustomReportRosterType OrderType { get; }
    }

    /// <summary>The roster rows that a list panel holds.</summary>
    public class RosterListViewListEventArgs : PELDEBEX.Client.Framework.Default.EventArgs.ListViewEventArgs<RosterListView>
    {
        public RosterListViewListEventArgs(IList<RosterListView> listViews) : base(listViews) { }
    }
}

namespace PELDEBEX.Client.Framework
{
    /// <summary>
    /// The modules that the roster screens' actions go to (Actions.PerformAction(module, key, ...)): editing a roster
    /// and making an event from one are the roster editor's.
    /// </summary>
    public static class ActionType
    {
        public const string EditRoster = "Roster.Modules.Editor";
        public const string CreateEvent = "Roster.Modules.Editor";
    }

    /// <summary>The keys of those actions: the editor's Edit, and the new event from a roster (ComposeNewGatheringArgs).</summary>
    public static class ActionItemType
    {
        public const string Roster = Actions.Edit;
        public const string Gathering = "ComposeNewGathering";
    }

    /// <summary>Keys of the list, log and preview modules' actions; Preview is the previewer's SHOW_DETAIL.</summary>
    public static class ActionDefault
    {
        public const string LoadAll = nameof(LoadAll);
        public const string Load_ControlData = nameof(Load_ControlData);
        public const string Preview = "SHOW_DETAIL";
    }

    /// <summary>Keys of the shell's navigator actions (see KeyConstants.cs: a key is its own name).</summary>
    public static class ActionConst
    {
        public const string NavItemAdd = nameof(NavItemAdd);
        public const string NavItemBeforeShow = nameof(NavItemBeforeShow);
        public const string SelectItems = nameof(SelectItems);
    }

    public static class FormActions
    {
        public const string RemoteMessageSubscriber = nameof(RemoteMessageSubscriber);
    }
}

namespace PELDEBEX.Client.Language
{
    /// <summary>Message and caption keys of the roster screens (see KeyConstants.cs: a key is its own name).</summary>
    public static class General
    {
        public const string MessageEntityArchived = nameof(MessageEntityArchived);
        public const string MessageEntityFailedExport = nameof(MessageEntityFailedExport);
        public const string MessageEntityNotExist = nameof(MessageEntityNotExist);
    }

    public static class UITerms
    {
        public const string ErrorLabel = nameof(ErrorLabel);
    }
}

namespace PELDEBEX.Client.Panel
{
    /// <summary>Caption and action keys of the roster screens (see KeyConstants.cs: a key is its own name).</summary>
    public static partial class Resources
    {
        public const string Roster = nameof(Roster);
        public const string RosterMembers = nameof(RosterMembers);
        public const string EmptyNameSave = nameof(EmptyNameSave);
        public const string AddRosterMember = nameof(AddRosterMember);
        public const string ActionMergeRoster = nameof(ActionMergeRoster);
    }
}

namespace PELDEBEX.Client.Config
{
    public class RosterFilter : ConfigFile<RosterFilter>
    {
        public bool CreatedByMe { get; set; } = true;
        public bool SharedWithMe { get; set; } = true;
    }
}

namespace PELDEBEX.Client.Language
{
    /// <summary>Caption keys of the roster report window (see KeyConstants.cs: a key is its own name).</summary>
    public static class ConstantLanguageTag
    {
        public const string MESSAGE_EXPORT_FILE_ALREADY_OPENED = nameof(MESSAGE_EXPORT_FILE_ALREADY_OPENED);
        public const string INFORMATION_DIALOG_CAPTION = nameof(INFORMATION_DIALOG_CAPTION);
        public const string MESSAGE_ROSTERS_MANAGE = nameof(MESSAGE_ROSTERS_MANAGE);
        public const string KEYWORD_QUERY = nameof(KEYWORD_QUERY);
        public const string KEYWORD_ROSTER_GUBN = nameof(KEYWORD_ROSTER_GUBN);
        public const string KEYWORD_ROSTER_NUMBER = nameof(KEYWORD_ROSTER_NUMBER);
        public const string KEYWORD_DESCRIPTION = nameof(KEYWORD_DESCRIPTION);
        public const string KEYWORD_CATEGORY = nameof(KEYWORD_CATEGORY);
        public const string KEYWORD_ADDRESS = nameof(KEYWORD_ADDRESS);
        public const string KEYWORD_EMAIL = nameof(KEYWORD_EMAIL);
        public const string KEYWORD_EXPORT_TO_EXCEL = nameof(KEYWORD_EXPORT_TO_EXCEL);
    }
}

namespace PELDEBEX.Client.Language
{
    /// <summary>Message keys (see KeyConstants.cs: a key is its own name).</summary>
    public static class MessageId
    {
        public const string MsgRequiredValue = nameof(MsgRequiredValue);
    }
}

namespace PELDEBEX.Client.Panel
{
    /// <summary>Lists the contacts and companies to add to a roster; OK adds them on the server.</summary>
    public class FrmAddRosterMember : DevExpress.XtraEditors.XtraForm
    {
        private readonly System.Windows.Forms.ListBox m_lstMembers = new System.Windows.Forms.ListBox { Dock = System.Windows.Forms.DockStyle.Fill, Name = "m_lstMembers" };
        private readonly System.Windows.Forms.Button m_btnOK = new System.Windows.Forms.Button { Dock = System.Windows.Forms.DockStyle.Bottom, Name = "m_btnOK", Text = "OK" };
        private PELDEBEX.Client.Framework.Roster.EventArgs.AddRosterMemberArgs m_args;

        public FrmAddRosterMember()
        {
            Controls.Add(m_lstMembers);
            Controls.Add(m_btnOK);
            m_btnOK.Click += (sender, e) =>
            {
                var db = PELDEBEX.Client.Access.Proxy.ServerProvider.Server.RosterDB;
                db.AddContactToRoster(m_args.RosterId, m_args.Entities.Where(entity => entity.EntityType == EntityType.Contact).Select(entity => entity.Id).ToList());
                db.AddCompanyToRoster(m_args.RosterId, m_args.Entities.Where(entity => entity.EntityType == EntityType.Company).Select(entity => entity.Id).ToList());
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            };
        }

        public void LoadAddRoster(PELDEBEX.Client.Framework.Roster.EventArgs.AddRosterMemberArgs args)
        {
            m_args = args;
            Text = PELDEBEX.Client.Language.LanguageService.GetString(Resources.AddRosterMember);
            m_lstMembers.Items.AddRange(args.Entities.Select(entity => (object)(PELDEBEX.Client.Access.Cache.Shared.CommonDB.GetEntityItem(entity)?.Name ?? entity.Id.ToString())).ToArray());
        }
    }

    public partial class FrmConfirmSyncDelete
    {
        /// <summary>Centres the member-type icons in the checked column, as the roster report's icon column does.</summary>
        private void SetRepositoryItemTheme()
        {
            repositoryItemStyleController.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
        }
    }
}
