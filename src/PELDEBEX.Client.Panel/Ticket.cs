using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Module;

// Namespaces that the ticket screens import but whose types are in no file of the first commit (and that nothing
// here uses): declared empty so that the imports resolve.
namespace DevExpress.Data.Filtering { }
namespace DevExpress.XtraBars.Navigation { }
namespace DevExpress.XtraGrid.Views.Layout { }
namespace DevExpress.XtraLayout { }
namespace DevExpress.XtraRichEdit.Commands { }
namespace DevExpress.XtraRichEdit.Model { }
namespace PELDEBEX.Acs.Proxy { }
namespace PELDEBEX.Framework.Control { }
namespace PELDEBEX.Framework.Global { }
namespace PELDEBEX.Framework.Image { }
namespace PELDEBEX.Framework.Language { }
namespace PELDEBEX.Framework.Library { }
namespace PELDEBEX.Framework.Proxy { }
namespace PELDEBEX.ServerCluster.Port.Module { }

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>The ticket statuses and categories that the client loads at start (TicketGlobalModule) and the ticket screens offer.</summary>
    public static class TicketGlobal
    {
        public static IList<TicketStatus> TicketStatuses { get; set; } = new List<TicketStatus>();

        public static IList<TicketCategory> TicketCategories { get; set; } = new List<TicketCategory>();
    }
}

namespace PELDEBEX.Client.Framework.Ticket.EventArgs
{
    /// <summary>Asks the ticket module for a new ticket linked to the entities, with a comment.</summary>
    public class CreateTicketEventArgs : PELDEBEX.Client.Panel.CreateEntityEventArgs
    {
        public CreateTicketEventArgs(string title, IList<PELDEBEX.ServerCluster.Object.Entity> entities) : base(title, entities)
        {
        }

        public string Comment { get; set; }
    }

    /// <summary>Asks the reply editor for a new reply to the ticket of a list row.</summary>
    public class CreateTicketReplyEventArgs : PELDEBEX.Client.Panel.CreateEntityEventArgs
    {
        public CreateTicketReplyEventArgs(TicketListView ticketListView) : base(ticketListView.Subject)
        {
            TicketListView = ticketListView;
        }

        public TicketListView TicketListView { get; }
    }
}

namespace PELDEBEX.Client.Language
{
    /// <summary>Language keys of the ticket reply tab.</summary>
    public static class LanguageKeyList
    {
        public const string ATTACHMENTS = nameof(ATTACHMENTS);
        public const string DESCRIPTION = nameof(DESCRIPTION);
        public const string SENDDATETIME = nameof(SENDDATETIME);
        public const string USERNAME = nameof(USERNAME);
    }
}

namespace PELDEBEX.Client.Config
{
    /// <summary>The ticket log's filter flags.</summary>
    public class TicketFilter : ConfigFile<TicketFilter>
    {
        public bool CreatedByMe { get; set; } = true;
        public bool SharedWithMe { get; set; } = true;
        public bool AssignedToMe { get; set; } = true;
        public bool ShowClosed { get; set; }
    }
}

namespace PELDEBEX.Client.Panel
{
    /// <summary>The sharing tab of the ticket form.</summary>
    public class CtrlTicketSharing : CtrlSharing<TicketViewModel, PELDEBEX.ServerCluster.Module.Ticket>
    {
    }
}

namespace PELDEBEX.Client.Framework
{
    /// <summary>The modules that list panels hand a record's actions to.</summary>
    public static class ActionTargets
    {
        public const string Ticket = "Ticket.Modules.Editor";
    }

    public static class ListViewUtils
    {
        /// <summary>The name of the list row property that the expression reads (a grid column's field name).</summary>
        public static string GetPropertyName<T>(System.Linq.Expressions.Expression<Func<T, object>> property)
        {
            var body = property.Body is System.Linq.Expressions.UnaryExpression convert ? convert.Operand : property.Body;
            return ((System.Linq.Expressions.MemberExpression)body).Member.Name;
        }
    }
}
