using System;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Scan.DB.Interface;
using PELDEBEX.ServerCluster.Sync.WordPress;

namespace PELDEBEX.ServerCluster.Scan.DB.Interface
{
    /// <summary>Scanned documents as the background daemon (PELDEBEX.Client.Background.Daemon) reads them.</summary>
    public interface IScanDB
    {
        /// <summary>Fetches a scan's file; returns the path of the local copy.</summary>
        string ReadPath(Guid scanId);
    }
}

namespace PELDEBEX.Client.Framework.Default.Types
{
    public enum ConnectionStatus
    {
        Disconnected,
        Connected
    }
}

namespace PELDEBEX.Client.Access.Event
{
    using PELDEBEX.Client.Framework.Default.Types;

    /// <summary>The client's connection state as the background daemon (PELDEBEX.Client.Background.Daemon) polls it.</summary>
    public sealed class ClientEvent
    {
        public static ClientEvent Instance { get; } = new ClientEvent();

        public ConnectionStatus IfConnected => Global.Global.IsClientConnected ? ConnectionStatus.Connected : ConnectionStatus.Disconnected;
    }
}

namespace PELDEBEX.Client.Access.Proxy
{
    // The server calls of the background daemon (PELDEBEX.Client.Background.Daemon) and the WordPress site panel (PELDEBEX.Client.WordPressSite.Panel), as their callers use them.
    // Item records reach the server's IItemNewService and the WordPress account calls its WordPressConfigService, both
    // through api/Service, appointment files through the server calendar and the stored files; a scan is a stored file of
    // upload type Scan (BinaryFileUploadType.Scan, IBinaryFileService.DepotFile), read by its id.

    public partial interface IClientImpl
    {
        /// <summary>No other call to the server is running, so background work may send.</summary>
        bool IfIdle { get; }
        IEmailDB EmailDBIdle { get; }
        IScanDB ScanDBIdle { get; }
        ICalendarFileDB CalendarDBIdle { get; }
        IItemNewUpdateDB ItemNewDBIdle { get; }
        IWordPressConfigService WordPressAccountDB { get; }
    }

    public interface ICalendarFileDB
    {
        /// <summary>Fetches an appointment's file; returns the path of the local copy.</summary>
        string Download(Guid calendarId);
    }

    public interface IItemNewUpdateDB
    {
        void Update(ItemNew itemNew);
    }

    public partial class ClientImpl
    {
        private IItemNewUpdateDB itemNewDB;

        public bool IfIdle => connection.IsIdle;

        public IEmailDB EmailDBIdle => EmailDB;
        public IScanDB ScanDBIdle => new Services(connection);
        public ICalendarFileDB CalendarDBIdle => new CalendarCalls(connection);
        public IItemNewUpdateDB ItemNewDBIdle => itemNewDB ??= new ItemNews(connection);
        public IWordPressConfigService WordPressAccountDB => new WordPressAccountCalls(connection);

        /// <summary>The item records through the server's IItemNewService.</summary>
        private sealed class ItemNews : IItemNewUpdateDB, IItemNewDB
        {
            private readonly ServerConnection connection;
            public ItemNews(ServerConnection connection) { this.connection = connection; }
            public ItemNew Read(Guid itemId, ItemType itemType, Guid userId, ItemDirection direction) =>
                connection.Invoke<ItemNew>("IItemNewService", nameof(Read), itemId, itemType, userId, direction);
            public void Update(ItemNew itemNew) => connection.Invoke<object>("IItemNewService", "Update", itemNew);
        }

        private sealed class WordPressAccountCalls : IWordPressConfigService
        {
            private readonly ServerConnection connection;

            public WordPressAccountCalls(ServerConnection connection)
            {
                this.connection = connection;
            }

            public WordPressAccount Get() => connection.Invoke<WordPressAccount>(nameof(IWordPressConfigService), nameof(Get));
            public void SaveOrUpdate(WordPressAccount account) => connection.Invoke<object>(nameof(IWordPressConfigService), nameof(SaveOrUpdate), account);
            public PELDEBEX.ServerCluster.Object.VerifyResult Verify(WordPressAccount account) =>
                connection.Invoke<PELDEBEX.ServerCluster.Object.VerifyResult>(nameof(IWordPressConfigService), nameof(Verify), account);
        }
    }
}
