/*
 * Keeps schedule tasks, each an Id plus a Schedule whose only setting is Type, in one JSON file.
 * ScheduleDao<T> caches nothing: every call reads the whole file. Add, Update and Delete then
 * change that list and write all of it back inside one lock, so calls on the same instance cannot
 * interleave a read with another call's write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

// The part of the absent PELDEBEX.Library.Schedule that the offline sync's schedule store and
// history read: stored schedule tasks and their schedule type. The scheduler that runs them
// (ScheduleManager, ITask) is not here.
namespace PELDEBEX.Library.Schedule
{
    public enum ScheduleType
    {
        None
    }

    public class Schedule
    {
        public ScheduleType Type { get; set; }
    }

    public interface IScheduleTask<T>
    {
        Guid Id { get; set; }

        Schedule Schedule { get; }
    }

    public class ScheduleTask<T> : IScheduleTask<T>
    {
        public Guid Id { get; set; }

        public Schedule Schedule { get; set; } = new Schedule();
    }

    public interface IScheduleDao<T>
    {
        Guid Add(IScheduleTask<T> scheduleTask);

        void Update(IScheduleTask<T> scheduleTask);

        void Delete(Guid id);

        IList<IScheduleTask<T>> LoadAll();
    }

    /// <summary>
    /// Keeps the schedule tasks in one JSON file; a missing file holds none.
    /// </summary>
    public class ScheduleDao<T> : IScheduleDao<T>
    {
        private readonly string scheduleFilePath;
        private readonly object locker = new object();

        public ScheduleDao(string scheduleFilePath)
        {
            this.scheduleFilePath = scheduleFilePath;
        }

        public Guid Add(IScheduleTask<T> scheduleTask)
        {
            // Any Id the caller set is replaced, and the caller's object keeps the new Id, which
            // is also returned.
            scheduleTask.Id = Guid.NewGuid();
            Change(tasks => tasks.Add(ToStored(scheduleTask)));
            return scheduleTask.Id;
        }

        public void Update(IScheduleTask<T> scheduleTask)
        {
            // An Id that is not in the file makes FindIndex return -1, and the indexer then throws
            // ArgumentOutOfRangeException before anything is written.
            Change(tasks => tasks[tasks.FindIndex(m => m.Id == scheduleTask.Id)] = ToStored(scheduleTask));
        }

        public void Delete(Guid id)
        {
            // An unknown Id removes nothing, yet the list is still written, which creates the file
            // if it was missing.
            Change(tasks => tasks.RemoveAll(m => m.Id == id));
        }

        public IList<IScheduleTask<T>> LoadAll()
        {
            lock (locker)
            {
                return Read().Cast<IScheduleTask<T>>().ToList();
            }
        }

        /// <summary>
        /// Only Id and Schedule are kept, whatever the caller's concrete type.
        /// </summary>
        private static ScheduleTask<T> ToStored(IScheduleTask<T> scheduleTask) =>
            new ScheduleTask<T> { Id = scheduleTask.Id, Schedule = scheduleTask.Schedule };

        private List<ScheduleTask<T>> Read() =>
            File.Exists(scheduleFilePath) ? scheduleFilePath.FromJsonFile<List<ScheduleTask<T>>>() : new List<ScheduleTask<T>>();

        private void Change(Action<List<ScheduleTask<T>>> change)
        {
            lock (locker)
            {
                var tasks = Read();
                change(tasks);
                // GetFullPath keeps a bare file name working: for "tasks.json", GetDirectoryName
                // alone would return an empty string, while the full path yields the current
                // directory.
                Disk.SafeCreateDirectory(Path.GetDirectoryName(Path.GetFullPath(scheduleFilePath)));
                tasks.ToJsonFile(scheduleFilePath);
            }
        }
    }
}
