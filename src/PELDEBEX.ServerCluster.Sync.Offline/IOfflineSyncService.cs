/*
 * Contract for the server side of an offline sync session. BeginSync gives a work id through an
 * out parameter, which IsReady, PingActive and EndSync then take. Changes are found through sync
 * headers per table since a given time, and are then inserted, updated or deleted. Insert, Update
 * and Delete each have a separate Done method.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Library.Version;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.Offline;

public interface IOfflineSyncService
{
	bool IsEnableBatchMode { get; set; }

	int BatchModeObjectCount { get; set; }

	bool IsReady(Guid workId);

	void PingActive(Guid workId);

	bool BeginSync(Guid userId, out Guid workId);

	void EndSync(Guid workId);

	DateTime GetCurrentTime();

	void SyncClock();

	void SyncClock(DateTime now);

	/// <summary>
	/// The second overload narrows the headers to one user.
	/// </summary>
	IList<ObjectSyncHeader> GetHeaderList(string tableName, DateTime from);

	IList<ObjectSyncHeader> GetHeaderList(Guid userId, string tableName, DateTime from);

	IObjectBase Load(string tableName, Guid objectId);

	void Insert(string tableName, IObjectBase obj);

	void InsertDone();

	void Update(string tableName, IObjectBase obj, ObjectSyncHeader oldHeader);

	void UpdateDone();

	/// <summary>
	/// Takes the new and old headers rather than an object.
	/// </summary>
	void Delete(string tableName, ObjectSyncHeader newHeader, ObjectSyncHeader oldHeader);

	void DeleteDone();

	void ResetExtensionCache();

	Guid Login(string username, string password, bool isSyncAllUsers);

	VersionInfo GetVersion();
}
