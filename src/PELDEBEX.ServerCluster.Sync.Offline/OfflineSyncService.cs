/*
 * Coordinates offline synchronisation between clients and the server database, exposed as a
 * remotable service. A FIFO queue of work ids admits one sync session at a time: BeginSync
 * enqueues a session, callers poll IsReady until theirs is at the head, PingActive keeps it alive,
 * and EndSync dequeues it. A background thread ends the head session once it has gone three
 * minutes without being promoted or pinged. Insert, Update and Delete either write at once or
 * buffer per table in batch mode, flushing when the buffered count reaches BatchModeObjectCount or
 * when the matching *Done method is called. Tables listed in Constants.ExtensionTables are routed
 * to extension DAOs; all others go through DataBroker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using PELDEBEX.Library.ChannelLibrary;
using PELDEBEX.Library.Version;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.CustomException;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Offline.Engine;
using PELDEBEX.ServerCluster.Sync.Offline.Interface;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using Constants = PELDEBEX.ServerCluster.Sync.Offline.Engine.Constants;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
	public class OfflineSyncService : MarshalByRefObject, IOfflineSyncService, IDisposable
	{
		private static readonly string NtpServerAddress = ">5f;;6;" + ">5";

		/// <summary>
		/// Batched deletes keyed by table name; each tuple holds the new header and the old header
		/// in that order, and FlushDelete empties the map.
		/// </summary>
		private readonly Dictionary<string, List<Tuple<IObjectBase, IObjectBase>>> _tableDeleteList = new ();
		/// <summary>
		/// Batched inserts keyed by table name, filled by Insert and emptied by FlushInsert.
		/// </summary>
		private readonly Dictionary<string, List<IObjectBase>> _tableInsertList = new ();
		private readonly Microsoft.Extensions.Logging.ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
		private readonly SNTPClient _clock = new SNTPClient(NtpServerAddress);
		/// <summary>
		/// Batched updates keyed by table name; each tuple pairs the new object with the header it
		/// is expected to replace.
		/// </summary>
		private readonly Dictionary<string, List<Tuple<IObjectBase, ObjectSyncHeader>>> _tableUpdateList = new ();

		/// <summary>
		/// Seconds the watchdog sleeps between checks, slept one second at a time so shutdown is
		/// noticed quickly.
		/// </summary>
		private static readonly int _connectionCheckTimeout = 5;

		/// <summary>
		/// Guards only _threadDoing, through the _disposed property.
		/// </summary>
		private readonly object _locker = new ();
		/// <summary>
		/// Idle limit for the active session; it is measured from _workIdUpdated.
		/// </summary>
		private readonly TimeSpan _maxConnectionLifeTime = TimeSpan.FromMinutes(3);
		/// <summary>
		/// Sync sessions in arrival order; the head is the one allowed to sync. Guarded by
		/// _workIdLocker.
		/// </summary>
		private readonly Queue<Guid> _queue = new ();
		private readonly object _workIdLocker = new ();

		private Thread _thread;

		private bool _threadDoing;
		/// <summary>
		/// Id of the session currently allowed to sync, or Guid.Empty when none is active.
		/// </summary>
		private Guid _workId = Guid.Empty;

		/// <summary>
		/// UTC time the active session was last promoted or pinged.
		/// </summary>
		private DateTime _workIdUpdated;

		public OfflineSyncService()
		{
			this.Init();
		}

		/// <summary>
		/// Stop flag for the watchdog thread, stored in _threadDoing under _locker; true means the
		/// loop should exit.
		/// </summary>
		private bool _disposed
		{
			get
			{
				using (TimedLock.Lock(this._locker))
				{
					return this._threadDoing;
				}
			}
			set
			{
				using (TimedLock.Lock(this._locker))
				{
					this._threadDoing = value;
				}
			}
		}

		/// <summary>
		/// Clears any queued sessions, resets the stop flag, and starts the watchdog as a
		/// background thread so it cannot keep the process alive.
		/// </summary>
		private void Init()
		{
			using (TimedLock.Lock(this._workIdLocker))
			{
				this._queue.Clear();
			}

			this._disposed = false;

			this._thread = new (this.ConnectionCheckCore)
			{
				Name = ">5fp;",
				IsBackground = true,
			};
			this._thread.Start();
		}

		/// <summary>
		/// Watchdog loop. It ends the active session once it has been idle for
		/// _maxConnectionLifeTime; EndSync then dequeues it so the next queued session can be
		/// promoted by IsReady.
		/// </summary>
		private void ConnectionCheckCore()
		{
			while (!this._disposed)
			{
				try
				{
					if (this._workId == Guid.Empty)
					{
						// The continue still runs the finally block, so an idle service also
						// sleeps rather than spinning.
						continue;
					}
					if (DateTime.UtcNow.Subtract(this._workIdUpdated) >= this._maxConnectionLifeTime)
					{
						this.EndSync(this._workId);
					}
				}
				finally
				{
					// Sleeps up to five one-second steps and breaks early once disposal is
					// requested.
					for (var i = 0; i < _connectionCheckTimeout; i++)
					{
						if (this._disposed)
						{
							break;
						}
						Thread.Sleep(1000);
					}
				}
			}
		}

		/// <summary>
		/// Signals the watchdog to stop and waits up to 10 seconds for it before aborting it.
		/// Errors are logged rather than thrown.
		/// </summary>
		public void Dispose()
		{
			try
			{
				if (this._thread is
				    {
					    IsAlive: true
				    })
				{
					this._disposed = true;
					if (!this._thread.Join(10000))
					{
						this._thread.Abort();
					}
				}
			}
			catch (Exception e)
			{
				this._logger.LogError(e, ">6;Ld<d?MA`;");
			}
		}

		/// <summary>
		/// Polled by a queued client. It throws if the id was never queued or has already ended,
		/// and returns false while another session is ahead. The first time the id is seen at the
		/// head, it becomes _workId and its idle clock starts.
		/// </summary>
		public bool IsReady(Guid workId)
		{
			using (TimedLock.Lock(this._workIdLocker))
			{
				if (!this._queue.Contains(workId))
				{
					throw new ApplicationException(">6;<d=>>7b<dEM>;><dR85f9");
				}

				if (this._queue.Peek() != workId)
				{
					return false;
				}

				// The timestamp is reset only on promotion, so repeated polls by the active
				// session do not count as activity; PingActive does that.
				if (this._workId != workId)
				{
					this._workIdUpdated = DateTime.UtcNow;
				}

				this._workId = workId;
				return true;
			}
		}

		/// <summary>
		/// Resets the idle clock. It accepts any queued id, not only the head, but only the head's
		/// timestamp is checked by the watchdog.
		/// </summary>
		public void PingActive(Guid workId)
		{
			using (TimedLock.Lock(this._workIdLocker))
			{
				if (!this._queue.Contains(workId))
				{
					throw new ApplicationException(">6;<d=>>7b<dEM>;><dR85f9");
				}

				this._workIdUpdated = DateTime.UtcNow;
			}
		}

		/// <summary>
		/// Returns true when the queue was empty, in which case the new id is active at once.
		/// Otherwise the id is queued, false is returned, and the caller must poll IsReady.
		/// Example: A begins and gets true; B begins and gets false; after A ends, IsReady(B)
		/// returns true.
		/// </summary>
		public bool BeginSync(Guid userId, out Guid workId)
		{
			using (TimedLock.Lock(this._workIdLocker))
			{
				if (this._queue.Count == 0)
				{
					workId = this._workId = Guid.NewGuid();
					this._workIdUpdated = DateTime.UtcNow;
					this._queue.Enqueue(workId);
					return true;
				}

				workId = Guid.NewGuid();
				this._queue.Enqueue(workId);
				return false;
			}
		}

		/// <summary>
		/// Takes effect only if workId is the head of the queue; any other id, or an empty queue,
		/// is ignored.
		/// </summary>
		public void EndSync(Guid workId)
		{
			using (TimedLock.Lock(this._workIdLocker))
			{
				if (this._queue.Count == 0 ||
				    this._queue.Peek() != workId)
				{
					return;
				}

				this._queue.Dequeue();
				this._workId = Guid.Empty;
			}
		}

		public DateTime GetCurrentTime() => DateTime.UtcNow;

		public void SyncClock()
		{
			this._clock.Connect(true);
		}

		/// <summary>
		/// Converts the supplied time to local time before handing it to the SNTP client's SetTime.
		/// </summary>
		public void SyncClock(DateTime now)
		{
			now = now.ToLocalTime();
			this._clock.SetTime(now);
		}

		/// <summary>
		///     Get Header List from server
		/// </summary>
		/// <param name="tableName">Name of table</param>
		/// <param name="from">DateTime to sync (Yyyy-MM-dd HH:mm:ss)</param>
		public IList<ObjectSyncHeader> GetHeaderList(string tableName, DateTime from)
		{
			// Loads sync headers for a table from the given time onward, with the load timed by
			// MeasureExecutionTime. LargeQuery post-processes the list before the connection is
			// disposed.
			IList<ObjectSyncHeader> list;

			using (var access = Access.NewAccess(">/ff1>` F"))
			{
				using (new MeasureExecutionTime(string.Format(">dMv` N$b]!H^!R_HPY!ckbb" + ">fe|!cM$]M6;!dc`!de`H6d<0!df", tableName, from)))
				{
					list = OfflineSyncDao.LoadAll(access, tableName, from);
				}

				LargeQuery.HandleCustomList(list);
			}

			return list;
		}

		/// <summary>
		///     Get Header List from server
		/// </summary>
		/// <param name="userId">User Id, the signed user, which request sync</param>
		/// <param name="tableName">Name of table</param>
		/// <param name="from">DateTime to sync (Yyyy-MM-dd HH:mm:ss)</param>
		public IList<ObjectSyncHeader> GetHeaderList(Guid userId, string tableName, DateTime from)
		{
			// Loads the same headers as the overload above, restricted to the given user by
			// OfflineSyncDao.
			IList<ObjectSyncHeader> list;

			using (var access = Access.NewAccess(">/ff1>` F"))
			{
				using (new MeasureExecutionTime(string.Format(">dMv` N$b]!H^!R_HPY!ckbb" + ">fe|!cM$]M6;!dc`!de`HP!df!dcR6l!dcxHF!df4!dc_32" + ">c*<0!df", tableName, userId, from)))
				{
					list = OfflineSyncDao.LoadAll(access, tableName, userId, from);
				}

				LargeQuery.HandleCustomList(list);
			}

			return list;
		}

		/// <summary>
		/// When true, Insert, Update and Delete buffer their work until a threshold is reached or
		/// the matching *Done method is called.
		/// </summary>
		public bool IsEnableBatchMode
		{
			get
			{
				return this._isEnableBatchMode;
			}
			set
			{
				this._isEnableBatchMode = value;
			}
		}
		private bool _isEnableBatchMode;

		/// <summary>
		/// Threshold on the total buffered count across all tables of one operation. For example,
		/// with 3, two inserts into table A and one into B trigger a flush. A value of 0 or less
		/// flushes on every call.
		/// </summary>
		public int BatchModeObjectCount
		{
			get
			{
				return this._batchModeObjectCount;
			}
			set
			{
				this._batchModeObjectCount = value;
			}
		}
		private int _batchModeObjectCount;

		/// <summary>
		///     Load object from DB
		/// </summary>
		public IObjectBase Load(string tableName, Guid objectId)
		{
			// Extension tables are read through their DAO rather than DataBroker, so no database
			// Access is opened for them.
			if (Constants.ExtensionTables.Contains(tableName))
			{
				return this.LoadExtension(tableName, objectId);
			}

			using (var access = Access.NewAccess(">/ff1>` F"))
			{
				return DataBroker.LoadSync(access, tableName, objectId);
			}
		}

		/// <summary>
		///     Insert to DB
		/// </summary>
		/// <param name="tableName">Name of table</param>
		/// <param name="obj">Object being inserted</param>
		public void Insert(string tableName, IObjectBase obj)
		{
			if (this.IsEnableBatchMode)
			{
				List<IObjectBase> list;
				if (this._tableInsertList.TryGetValue(tableName, out list))
				{
				}
				else
				{
					list = new ();
					this._tableInsertList[tableName] = list;
				}

				list.Add(obj);

				// The sum counts the items of every table, so the flush writes all buffered
				// tables, not only tableName.
				if (this._tableInsertList.Values.Sum(l => l.Count) >= this.BatchModeObjectCount)
				{
					this.FlushInsert();
				}
			}
			else
			{
				// Without batching, each call opens and disposes its own Access.
				using (var access = Access.NewAccess(">/ff1>` F"))
				{
					this.InsertCore(access, tableName, obj);
				}
			}
		}

		/// <summary>
		/// Writes whatever is still buffered; callers in batch mode call it after their last Insert
		/// so items below the threshold are not left in memory.
		/// </summary>
		public void InsertDone()
		{
			this.FlushInsert();
		}

		/// <summary>
		///     Update server object
		/// </summary>
		/// <param name="tableName">Name of table</param>
		/// <param name="obj">Object being updated</param>
		/// <param name="oldHeader">Old header of object</param>
		public void Update(string tableName, IObjectBase obj, ObjectSyncHeader oldHeader)
		{
			if (this.IsEnableBatchMode)
			{
				List<Tuple<IObjectBase, ObjectSyncHeader>> list;
				if (this._tableUpdateList.TryGetValue(tableName, out list))
				{
				}
				else
				{
					list = new ();
					this._tableUpdateList[tableName] = list;
				}

				list.Add(new (obj, oldHeader));

				if (this._tableUpdateList.Values.Sum(l => l.Count) >= this.BatchModeObjectCount)
				{
					this.FlushUpdate();
				}
			}
			else
			{
				using (var access = Access.NewAccess(">/ff1>` F"))
				{
					this.UpdateCore(access, tableName, obj, oldHeader);
				}
			}
		}

		public void UpdateDone()
		{
			this.FlushUpdate();
		}

		/// <summary>
		///     Delete object in server
		///     Set removed flag = true & update header
		/// </summary>
		/// <param name="tableName">Name of table</param>
		/// <param name="newHeader">New header of deleted object
		///     ( containing removed flag: true)
		/// </param>
		/// <param name="oldHeader">Old header of deleted object</param>
		public void Delete(string tableName, ObjectSyncHeader newHeader, ObjectSyncHeader oldHeader)
		{
			if (this.IsEnableBatchMode)
			{
				List<Tuple<IObjectBase, IObjectBase>> list;
				if (this._tableDeleteList.TryGetValue(tableName, out list))
				{
				}
				else
				{
					list = new ();
					this._tableDeleteList[tableName] = list;
				}

				list.Add(new (newHeader, oldHeader));

				if (this._tableDeleteList.Values.Sum(l => l.Count) >= this.BatchModeObjectCount)
				{
					this.FlushDelete();
				}
			}
			else
			{
				using (var access = Access.NewAccess(">/ff1>` F"))
				{
					this.DeleteCore(access, tableName, newHeader, oldHeader);
				}
			}
		}

		public void DeleteDone()
		{
			this.FlushDelete();
		}

		public void ResetExtensionCache()
		{
			ExtensionDaoFactory.Reset();
		}

		/// <summary>
		/// Returns the user's id when the encrypted password matches the stored one. When
		/// isSyncAllUsers is set, the user must also hold the admin role. Any other case, including
		/// an unknown username, yields Guid.Empty.
		/// </summary>
		public Guid Login(string username, string password, bool isSyncAllUsers)
		{
			using (var access = Access.NewAccess(">/ff1>` H"))
			{
				var user = UserOps.UserFromEmailAddress(access, username);

				if (user != null)
				{
					var pw = EntityDao<User>.Read(access, user.Id).Password;

					if (Encryption.EncryptRegistry(password) == pw)
					{
						if (!isSyncAllUsers)
						{
							return user.Id;
						}

						if (user.RoleId == Entity.Constants.AdminRoleId)
						{
							return user.Id;
						}
					}
				}
			}
			return Guid.Empty;
		}

		/// <summary>
		/// Reads version info from an XML file in the application base directory, returning null if
		/// the file is missing or cannot be parsed.
		/// </summary>
		public VersionInfo GetVersion()
		{
			var fileName = AppDomain.CurrentDomain.BaseDirectory + ">dciA";
			if (!System.IO.File.Exists(fileName))
			{
				return null;
			}

			VersionInfo version;
			try
			{
				version = XmlDataClass.FromXmlFile<VersionInfo>(fileName);
			}
			catch
			{
				return null;
			}

			return version;
		}

		/// <summary>
		/// Writes each buffered table on one shared Access. A failing table does not stop the rest:
		/// each earlier failure is logged when a later one occurs, and the last failure is rethrown
		/// after the buffer has been cleared. Cleared items are not written by later flushes.
		/// </summary>
		private void FlushInsert()
		{
			Exception doLastException = null;
			try
			{
				using (var access = Access.NewAccess(">/ff1>` F"))
				{
					foreach (var kvp in this._tableInsertList)
					{
						try
						{
							this.InsertCore(access, kvp.Key, kvp.Value);
						}
						catch (Exception ex)
						{
							if (doLastException != null)
							{
								this._logger.LogError(doLastException, "Batch insert failed for a table.");
							}

							doLastException = ex;
						}
					}
				}
			}
			finally
			{
				this._tableInsertList.Clear();
			}

			if (doLastException != null)
			{
				throw doLastException;
			}
		}

		/// <summary>
		/// Same flow as FlushInsert, applied to the buffered updates.
		/// </summary>
		private void FlushUpdate()
		{
			Exception doLastException = null;
			try
			{
				using (var access = Access.NewAccess(">/ff1>` F"))
				{
					foreach (var kvp in this._tableUpdateList)
					{
						try
						{
							this.UpdateCore(access, kvp.Key, kvp.Value);
						}
						catch (Exception ex)
						{
							if (doLastException != null)
							{
								this._logger.LogError(doLastException, "Batch update failed for a table.");
							}

							doLastException = ex;
						}
					}
				}
			}
			finally
			{
				this._tableUpdateList.Clear();
			}

			if (doLastException != null)
			{
				throw doLastException;
			}
		}

		/// <summary>
		/// Same flow as FlushInsert, applied to the buffered deletes.
		/// </summary>
		private void FlushDelete()
		{
			Exception doLastException = null;
			try
			{
				using (var access = Access.NewAccess(">/ff1>` F"))
				{
					foreach (var kvp in this._tableDeleteList)
					{
						try
						{
							this.DeleteCore(access, kvp.Key, kvp.Value);
						}
						catch (Exception ex)
						{
							if (doLastException != null)
							{
								this._logger.LogError(doLastException, "Batch delete failed for a table.");
							}

							doLastException = ex;
						}
					}
				}
			}
			finally
			{
				this._tableDeleteList.Clear();
			}

			if (doLastException != null)
			{
				throw doLastException;
			}
		}

		private void InsertCore(Access access, string tableName, IObjectBase obj)
		{
			if (!Constants.ExtensionTables.Contains(tableName))
			{
				DataBroker.InsertSync(access, tableName, obj);
			}
			else
			{
				// The cast throws InvalidCastException if an object for an extension table is not
				// an ObjectExtension.
				this.InsertExtension(tableName, (ObjectExtension)obj);
			}
		}

		private void InsertCore(Access access, string tableName, IList<IObjectBase> list)
		{
			if (Constants.ExtensionTables.Contains(tableName))
			{
				this.InsertExtension(tableName, list);
			}
			else
			{
				DataBroker.InsertSync(access, tableName, list);
			}
		}

		private void UpdateCore(Access access, string tableName, IObjectBase obj, ObjectSyncHeader oldHeader)
		{
			if (Constants.ExtensionTables.Contains(tableName))
			{
				this.UpdateExtension(tableName, (ObjectExtension)obj, oldHeader);
			}
			else
			{
				DataBroker.UpdateSync(access, tableName, obj, oldHeader);
			}
		}

		private void UpdateCore(Access access, string tableName, IList<Tuple<IObjectBase, ObjectSyncHeader>> list)
		{
			if (Constants.ExtensionTables.Contains(tableName))
			{
				this.UpdateExtension(tableName, list);
			}
			else
			{
				DataBroker.UpdateSync(access, tableName, list);
			}
		}

		private void DeleteCore(Access access, string tableName, IList<Tuple<IObjectBase, IObjectBase>> list)
		{
			if (Constants.ExtensionTables.Contains(tableName))
			{
				this.DeleteExtension(tableName, list);
			}
			else
			{
				DataBroker.DeleteSync(access, tableName, list);
			}
		}

		/// <summary>
		/// Routes a single delete to the extension path, which needs only the old header, or to
		/// DataBroker with both headers.
		/// </summary>
		private void DeleteCore(Access access, string tableName, IObjectBase newHeader, IObjectBase oldHeader)
		{
			if (Constants.ExtensionTables.Contains(tableName))
			{
				this.DeleteExtension(tableName, oldHeader);
			}
			else
			{
				DataBroker.DeleteSync(access, tableName, newHeader, oldHeader);
			}
		}

		/// <summary>
		/// Maps each extension table constant to its DAO; any other name throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private ObjectExtension LoadExtension(string tableName, Guid objectId) => tableName switch
		{
			Constants.ContactExtension => ExtensionDaoFactory.ContactExtensionDao.Load(objectId),
			Constants.CompanyExtension => ExtensionDaoFactory.CompanyExtensionDao.Load(objectId),
			Constants.ProjectExtension => ExtensionDaoFactory.ProjectExtensionDao.Load(objectId),
			Constants.TaskExtension => ExtensionDaoFactory.TaskExtensionDao.Load(objectId),
			Constants.OpportunityExtension => ExtensionDaoFactory.OpportunityExtensionDao.Load(objectId),
			_ => throw new ArgumentOutOfRangeException()
		};

		private void DeleteExtension(string tableName, IEnumerable<Tuple<IObjectBase, IObjectBase>> list)
		{
			foreach (var objs in list)
			{
				this.DeleteExtension(tableName, objs.Item2);
			}
		}

		/// <summary>
		/// Optimistic concurrency check: the stored row must still have the version and timestamp
		/// of the client's old header. The removal is then recorded by setting IsRemoved on the
		/// stored object and replicating it, not by erasing it.
		/// </summary>
		private void DeleteExtension(string tableName, IObjectBase obj)
		{
			var oldObj = this.LoadExtension(tableName, ((IObjectBase<Guid>)obj).Id);

			if (oldObj.Version != obj.Version || oldObj.Timestamp != ((IObjectBase<Guid>)obj).Timestamp)
			{
				throw new DatabaseException(ErrorCode.ObjectVersionMismatch);
			}

			oldObj.IsRemoved = true;
			this.ReplicateExtension(tableName, oldObj);
		}

		private void UpdateExtension(string tableName, IEnumerable<Tuple<IObjectBase, ObjectSyncHeader>> list)
		{
			foreach (var objs in list)
			{
				this.UpdateExtension(tableName, (ObjectExtension)objs.Item1, objs.Item2);
			}
		}

		/// <summary>
		/// Rejects the update if the new object's id differs from the old header's id, or if the
		/// stored row has changed since that header was read. Only then is the new object
		/// replicated over it.
		/// </summary>
		private void UpdateExtension(string tableName, ObjectExtension objectExtension, ObjectSyncHeader oldHeader)
		{
			var header = (ObjectBase<Guid>)oldHeader;

			if (objectExtension.Id != header.Id)
			{
				throw new DatabaseException(ErrorCode.ObjectIdMismatch);
			}

			var oldObj = this.LoadExtension(tableName, header.Id);

			if (oldObj.Version != header.Version || oldObj.Timestamp != header.Timestamp)
			{
				throw new DatabaseException(ErrorCode.ObjectVersionMismatch);
			}

			this.ReplicateExtension(tableName, objectExtension);
		}

		/// <summary>
		///     Insert list of extension objects
		/// </summary>
		/// <param name="tableName">table name</param>
		/// <param name="list">list of extension objects</param>
		public void InsertExtension(string tableName, IList<IObjectBase> list)
		{
			foreach (var item in list)
			{
				this.InsertExtension(tableName, (ObjectExtension)item);
			}
		}

		/// <summary>
		///     Insert extension object
		/// </summary>
		/// <param name="tableName">table name</param>
		/// <param name="objectExtension">extension object</param>
		public void InsertExtension(string tableName, ObjectExtension objectExtension)
		{
			this.ReplicateExtension(tableName, objectExtension);
		}

		/// <summary>
		/// Writes an extension object through the DAO for its table. Inserts, updates and deletes
		/// of extension tables all end here. An unknown table throws ArgumentOutOfRangeException,
		/// and an object of the wrong extension type fails the cast.
		/// </summary>
		public void ReplicateExtension(string tableName, ObjectExtension objectExtension)
		{
			switch (tableName)
			{
				case Constants.ContactExtension:
				{
					ExtensionDaoFactory.ContactExtensionDao.Replicate((ContactExtension)objectExtension);
					break;
				}

				case Constants.CompanyExtension:
				{
					ExtensionDaoFactory.CompanyExtensionDao.Replicate((CompanyExtension)objectExtension);
					break;
				}

				case Constants.ProjectExtension:
				{
					ExtensionDaoFactory.ProjectExtensionDao.Replicate((ProjectExtension)objectExtension);
					break;
				}

				case Constants.TaskExtension:
				{
					ExtensionDaoFactory.TaskExtensionDao.Replicate((TaskExtension)objectExtension);
					break;
				}

				case Constants.OpportunityExtension:
				{
					ExtensionDaoFactory.OpportunityExtensionDao.Replicate((OpportunityExtension)objectExtension);
					break;
				}

				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Returning null gives the remoted object no lease, so remoting keeps it alive for as long
		/// as the host runs.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
