/*
 * Keeps a set of pending sharing records, each an id with the UTC time it was added, in a JSON
 * file inside a relative "Sharing" directory. Every public call locks one shared object and does a
 * full read-modify-write: load the whole file, change the set, write it all back. Failures differ
 * by call: Add logs and rethrows, LoadAll returns an empty set, and Delete logs and carries on.
 * Because the set lives on disk, pending records outlast the process.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Relation
{
    public class SharingEntityService:ISharingEntityService
    {
        /// <summary>
        /// Guards the file for every public call on this instance.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly string dir = @"Sharing";

        private readonly string fileName;
        private static readonly ILogger logger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);
        public SharingEntityService(string fileName)
        {

            this.fileName = fileName;
        }

        public void Add(Guid id)
        {
            Add(new HashSet<Guid> { id });
        }

        public void Add(HashSet<Guid> ids)
        {
            // An empty set returns before taking the lock, so it never rewrites the file.
            if (ids.Count == 0)
                return;
            using (TimedLock.Lock(syncRoot))
            {
                try
                {
                    HashSet<SharingEntity> sharingEntities = Load();
                    foreach (var id in ids)
                    {
                        // All ids in one call share the call's timestamp, so each id gets its own
                        // record.
                        sharingEntities.Add(new SharingEntity(id, DateTime.UtcNow));
                    }
                    Save(sharingEntities);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, " failed");
                    throw;
                }
            }
        }

        public HashSet<SharingEntity> LoadAll()
        {
            using (TimedLock.Lock(syncRoot))
            {
                try
                {
                    return Load();
                }
                catch (Exception)
                {
                    // Load has already logged the error; the empty set lets a polling caller
                    // continue, and the file is left as it was.
                    return new HashSet<SharingEntity>();
                }
            }
        }

        /// <summary>
        /// A missing or null file reads as an empty set, so callers never get null; a read error is thrown.
        /// </summary>
        private HashSet<SharingEntity> Load()
        {
            try
            {
                string filePath = Path.Combine(dir, this.fileName);
                if (File.Exists(filePath))
                {
                    return filePath.FromJsonFile<HashSet<SharingEntity>>() ?? new HashSet<SharingEntity>();
                }
                return new HashSet<SharingEntity>();
            }
            catch (Exception ex)
            {
                logger.LogError(ex, " failed");
                throw;
            }


        }

        /// <summary>
        /// Removes only the given records, so records added after the caller's LoadAll stay in the
        /// file.
        /// </summary>
        public void Delete(HashSet<SharingEntity> sharingEntities)
        {
            using (TimedLock.Lock(syncRoot))
            {
                try
                {
                    var nowSharingEntities = Load();
                    foreach (var sharingEntity in sharingEntities)
                    {
                        nowSharingEntities.Remove(sharingEntity);
                    }
                    Save(nowSharingEntities);
                }
                catch (Exception ex)
                {
                    // The error is not rethrown, so the old records remain on disk.
                    logger.LogError(ex, " failed");
                }
            }
        }

        private void Save(HashSet<SharingEntity> sharingEntities)
        {
            string filePath = Path.Combine(dir, this.fileName);

            // The directory may not exist before the first save.
            Disk.SafeCreateDirectory(dir);
            sharingEntities.ToJsonFile(filePath);
        }
    }
}
