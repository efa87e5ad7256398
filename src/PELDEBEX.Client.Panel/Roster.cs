using System;
using System.Collections.Generic;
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
    public partial class FrmConfirmSyncDelete
    {
        /// <summary>Centres the member-type icons in the checked column, as the roster report's icon column does.</summary>
        private void SetRepositoryItemTheme()
        {
            repositoryItemStyleController.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
        }
    }
}
