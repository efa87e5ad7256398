/*
 * Turns a queued RequestInfo into a ResultInfo according to its request type. DownloadFile
 * resolves a local file for the item through the server's email, scan or calendar store.
 * UploadItem saves the request's ItemNew. UploadHead saves ItemNew and then clears the folder of
 * the file recorded in the request args. The server client is taken once from
 * ServerProvider.Server in the constructor and reused by every call. Process returns null for
 * other request types and when a download yields no valid path.
 */
using System.IO;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Background.EventArgs;
using PELDEBEX.Client.Framework.Background.Types;
using PELDEBEX.Client.Framework.BaseWorker;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Scan.DB.Interface;
using PELDEBEX.Utils.Common;

namespace BackgroundWorkers
{
    class BackgroundRequestHandler
    {
        #region Singleton
        /// <summary>
        /// Filled lazily by GetInstance; each later GetInstance call returns the same object.
        /// </summary>
        private static BackgroundRequestHandler _instance = null;

        private readonly IClientImpl _server;

        public static BackgroundRequestHandler GetInstance()
        {
            return _instance ?? (_instance = new BackgroundRequestHandler());
        }


        #endregion
        #region Constructor

        public BackgroundRequestHandler()
        {
            this._server = ServerProvider.Server;
        }

        #endregion
        public ResultInfo Process(RequestInfo o)
        {
            if (o.RequestType == RequestType.DownloadFile)
            {
                string path = this.ResolvePath(o);
                // ResolvePath yields null when the item type has no resolver, when the args
                // already name an existing file, or when the store has no file on disk; if
                // Disk.IsValidFile rejects the result, the request produces no ResultInfo.
                if (!Disk.IsValidFile(path)) return null;
                // Writes the resolved path back onto the request's args, the same field
                // UpdateItemAndDeleteFiles reads to find the folder to clear.
                o.Args.BinaryFilePath = path;
                return new ResultInfo()
                {
                    Path = path,
                    Request = o
                };
            }
            if (o.RequestType == RequestType.UploadItem)
            {
                this.UpdateItem(o);
                return new ResultInfo()
                {
                    Request = o,
                };
            }
            if (o.RequestType == RequestType.UploadHead)
            {
                this.UpdateItemAndDeleteFiles(o);
                return new ResultInfo()
                {
                    Request = o,
                };
            }
            return null;
        }

        public string ResolvePath(RequestInfo o)
        {
            string path = null;
            // Item types other than Email, Scan and Calendar leave path null.
            switch (o.ItemType)
            {
                case ItemType.Email:
                    path = this.ResolveEmailFile(o.Args);
                    break;
                case ItemType.Scan:
                    path = this.ResolveScanFile(o.Args);
                    break;
                case ItemType.Calendar:
                    path = this.ResolveCalendarFile(o.Args);
                    break;
                default:
                    break;
            }
            return path;
        }

        public string ResolveEmailFile(IBaseWorkerArgs o)
        {
            // When the args already name an existing file, no new path is resolved and null is
            // returned.
            if (!string.IsNullOrEmpty(o.BinaryFilePath) && File.Exists(o.BinaryFilePath))
            {
                return null;
            }
            var e = this._server.EmailDBIdle.Read(o.ItemId, true, false);
            if (string.IsNullOrEmpty(e.BinaryFilePath) || !File.Exists(e.BinaryFilePath)) return null;
            // Only the email resolver takes the global DownloadingEmailLock, and it holds it for
            // the whole MovePath call; the lock is released as the return value leaves the using
            // block.
            using (var l = TimedLock.Lock(PELDEBEX.Client.Global.Global.DownloadingEmailLock))
            {
                return PELDEBEX.Library.ClientLibrary.Disk.MovePath(ItemType.Email, e.BinaryFilePath, e.Email.Id, false);
            }
        }

        public string ResolveScanFile(IBaseWorkerArgs o)
        {
            // Same early return as ResolveEmailFile when the args already point at an existing
            // file.
            if (!string.IsNullOrEmpty(o.BinaryFilePath) && File.Exists(o.BinaryFilePath))
            {
                return null;
            }
            // The scan store returns a path directly rather than a record; a null or empty path,
            // or one with no file behind it, ends with null.
            var path = this._server.ScanDBIdle.ReadPath(o.ItemId);
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
            return PELDEBEX.Library.ClientLibrary.Disk.MovePath(ItemType.Scan, path);
        }

        public string ResolveCalendarFile(IBaseWorkerArgs o)
        {
            if (!string.IsNullOrEmpty(o.BinaryFilePath) && File.Exists(o.BinaryFilePath))
            {
                return null;
            }
            // The calendar store's Download supplies the path, which goes through MovePath only if
            // the file exists.
            var path = this._server.CalendarDBIdle.Download(o.ItemId);
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
            return PELDEBEX.Library.ClientLibrary.Disk.MovePath(ItemType.Calendar, path);
        }
        public void UpdateItem(RequestInfo o)
        {
            this._server.ItemNewDBIdle.Update(o.ItemNew);
        }

        public void DeleteRelations(RequestInfo o)
        {
            // Lists the login user's relations that point at this item, deletes each one from its
            // left side to this item, then saves ItemNew as UpdateItem does.
            var relations =
                this._server.ItemRelationDB.ListAll(PELDEBEX.Client.Global.Global.LoginUserId, o.ItemType, o.Args.ItemId);
            foreach (var r in relations)
            {
                this._server.ItemRelationDB.Delete(r.LeftType, r.LeftId, o.ItemType, o.Args.ItemId);
            }
            this._server.ItemNewDBIdle.Update(o.ItemNew);
        }

        public void UpdateItemAndDeleteFiles(RequestInfo o)
        {
            // The item record is saved before any file is touched, so the update stands even when
            // no valid file path is recorded.
            this._server.ItemNewDBIdle.Update(o.ItemNew);
            if (Disk.IsValidFile(o.Args.BinaryFilePath))
            {
                // Clears the whole directory that holds the recorded binary, not just that one
                // file.
                Disk.DeleteAllFiles(Path.GetDirectoryName(o.Args.BinaryFilePath), false);
            }
        }
    }
}
