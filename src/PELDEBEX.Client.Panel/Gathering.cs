using System;
using System.Collections.Generic;
using System.Threading;

namespace PELDEBEX.Client.Specifications { }
namespace PELDEBEX.ServerCluster.DataEntity { }
namespace PELDEBEX.ServerCluster.Object.Interface { }
namespace PELDEBEX.Utils.Extension { }

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// The screens' hidden string table (strings the code reads by number). The table itself is not part of the
    /// program and its strings are not recovered: Get returns no text (an empty string) for every number.
    /// </summary>
    public static class LocalizedStrings
    {
        public static class Table
        {
            public static string Get(int id) => string.Empty;
        }
    }

    /// <summary>
    /// The new-event form for a roster: the event is made on the server from the roster, whose members become its
    /// attendees; once made it is edited as any other event.
    /// </summary>
    public class FrmNewGathering : FrmGathering, PELDEBEX.Client.Access.Proxy.IObjectDB<PELDEBEX.ServerCluster.Module.Gathering>
    {
        public void LoadCreateGathering(PELDEBEX.Client.Framework.Gathering.EventArgs.ComposeNewGatheringArgs args)
        {
            var gathering = new PELDEBEX.ServerCluster.Module.Gathering { Name = args.RosterName, Date = DateTime.Today, Roster = new PELDEBEX.ServerCluster.Module.RosterListView { Id = args.RosterId } };
            Bind(new PELDEBEX.ServerCluster.Module.GatheringViewModel(gathering) { IsChanged = true });
        }

        protected override PELDEBEX.Client.Access.Proxy.IObjectDB<PELDEBEX.ServerCluster.Module.Gathering> ObjectDB => ViewModel?.Entity.Id == Guid.Empty ? this : base.ObjectDB;

        public PELDEBEX.ServerCluster.Module.Gathering SaveOrUpdate(PELDEBEX.ServerCluster.Module.Gathering gathering) =>
            PELDEBEX.Client.Access.Proxy.ServerProvider.Server.RosterDB.CreateGathering(new PELDEBEX.ServerCluster.Module.GatheringListView(gathering));

        public PELDEBEX.ServerCluster.Module.Gathering Get(Guid id) => base.ObjectDB.Get(id);
        public IList<PELDEBEX.ServerCluster.Module.Gathering> LoadAll() => base.ObjectDB.LoadAll();
        public PELDEBEX.ServerCluster.Module.Gathering Update(PELDEBEX.ServerCluster.Module.Gathering gathering) => base.ObjectDB.Update(gathering);
    }

    /// <summary>The sharing tab of the event form.</summary>
    public class CtrlGatheringSharing : CtrlSharing<PELDEBEX.ServerCluster.Module.GatheringViewModel, PELDEBEX.ServerCluster.Module.Gathering>
    {
    }
}

namespace PELDEBEX.Client.Language
{
    public static partial class LanguageItem
    {
        public const string M_COMMISSAIRE = nameof(M_COMMISSAIRE);
        public const string M_FILE_CANNOT_ACCESS = nameof(M_FILE_CANNOT_ACCESS);
        public const string M_GRID_COLUMN_AGE = nameof(M_GRID_COLUMN_AGE);
        public const string M_GRID_COLUMN_AMOUNT = nameof(M_GRID_COLUMN_AMOUNT);
        public const string M_GRID_COLUMN_FIRST_NAME = nameof(M_GRID_COLUMN_FIRST_NAME);
        public const string M_GRID_COLUMN_FULL_NAME_SHORT = nameof(M_GRID_COLUMN_FULL_NAME_SHORT);
        public const string M_GRID_COLUMN_MODIFIED_BY = nameof(M_GRID_COLUMN_MODIFIED_BY);
        public const string M_GRID_COLUMN_POWER_COMPANY = nameof(M_GRID_COLUMN_POWER_COMPANY);
        public const string M_GRID_COLUMN_SHARE_CAPITAL = nameof(M_GRID_COLUMN_SHARE_CAPITAL);
        public const string M_GRID_COLUMN_TITLE = nameof(M_GRID_COLUMN_TITLE);
        public const string M_SHAREHOLDER = nameof(M_SHAREHOLDER);
        public const string M_TITLE_ERROR = nameof(M_TITLE_ERROR);
        public const string M_TITLE_WARNING = nameof(M_TITLE_WARNING);
        public const string M_WARNING_ITEM_NOT_EXIST = nameof(M_WARNING_ITEM_NOT_EXIST);
    }

    public static class LanguageModule
    {
        public const string Gathering = nameof(Gathering);
    }

    public static class StringRes
    {
        public const string NameYToSetToZ = nameof(NameYToSetToZ);
    }

    public static class LabelRes
    {
        public const string Roster = nameof(Roster);
    }
}

namespace PELDEBEX.Client.Framework.Gathering
{
    /// <summary>The reports on an event (gathering) that the report window makes.</summary>
    public enum CustomReportGatheringType
    {
        GatheringAnalyzeProposal,
        Participant,
        ProfitAndFeeReport,
        BeGotAccount,
        NoRageGatherings,
        DoNotReceiveButReceivable
    }
}

namespace PELDEBEX.Client.Framework.Gathering.EventArgs
{
    /// <summary>Asks for a report on an event.</summary>
    public class CustomReportGatheringArgs : System.EventArgs
    {
        public CustomReportGatheringArgs(PELDEBEX.ServerCluster.Module.Gathering gathering, CustomReportGatheringType type)
        {
            Gathering = gathering;
            Type = type;
        }

        public PELDEBEX.ServerCluster.Module.Gathering Gathering { get; }
        public CustomReportGatheringType Type { get; }
    }

    /// <summary>Asks for a new event made from a roster, its form owned by the given window.</summary>
    public class ComposeNewGatheringArgs : System.EventArgs
    {
        public ComposeNewGatheringArgs(Guid rosterId, string rosterName, System.Windows.Forms.IWin32Window owner)
        {
            RosterId = rosterId;
            RosterName = rosterName;
            Owner = owner;
        }

        public Guid RosterId { get; }
        public string RosterName { get; }
        public System.Windows.Forms.IWin32Window Owner { get; }
    }
}

namespace PELDEBEX.Client.Global.Service.Event
{
    /// <summary>Messages between parts of the client: a published message goes to every subscriber of its type.</summary>
    public interface IEventService
    {
        void Publish<T>(T message);

        void Subscribe<T>(Action<T> handler);
    }

    public class EventService : IEventService
    {
        private readonly List<Delegate> handlers = new List<Delegate>();

        public void Publish<T>(T message)
        {
            foreach (var handler in handlers.ToArray())
            {
                (handler as Action<T>)?.Invoke(message);
            }
        }

        public void Subscribe<T>(Action<T> handler) => handlers.Add(handler);
    }
}

namespace PELDEBEX.Client.Framework.Container
{
    /// <summary>The client's services by type; the event service is there from the start.</summary>
    public static class ServiceContainer
    {
        private static readonly Dictionary<Type, object> services =
            new Dictionary<Type, object> { [typeof(PELDEBEX.Client.Global.Service.Event.IEventService)] = new PELDEBEX.Client.Global.Service.Event.EventService() };

        public static void Register<T>(T service) => services[typeof(T)] = service;

        public static T Resolve<T>() => services.TryGetValue(typeof(T), out var service) ? (T)service : default;
    }
}
