/*
 * Keeps the pending reminders sorted by name, along with a map from each reminder's Id to its
 * position in that list. Both are updated under one static lock shared by every instance.
 * AddReminders merges incoming reminders. Snooze and Dismiss pass the selected Ids to the abstract
 * overloads a subclass implements and then drop those reminders locally. The map must always match
 * the list positions, so every removal renumbers the entries that shift.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.FormLibrary
{
    public  abstract   class FrmReminderViewModel : ViewModelBase
    {
        public abstract   void Open(ReminderViewModel reminderViewModel);
        protected abstract void Dismiss(IList<Guid> ids);
		protected abstract void Snooze(IList<Guid> ids, TimeSpan snoozeDuration);
		public abstract    void UpdateReminderSubjectAndDescription(ReminderViewModel reminderViewModel);

		/// <summary>
		/// Maps Id to index in the list; it is rebuilt after each re-sort and patched after each
		/// removal.
		/// </summary>
		private readonly IDictionary<Guid, int> _reminderViewModelGuidToIndexDictionary;
		private IList<ReminderViewModel> _reminderViewModels;
		private ReminderDuration _snoozeDuration;
		private Image _image;
		private string _description;
		private string _subject;

		public Image Image
		{
			get { return _image; }
			set { SetValue(ref _image, value, nameof(Image)); }
		}

		public string Subject
		{
			get { return _subject; }
			set { SetValue(ref _subject, value, nameof(Subject));  }
		}

		public string Description
		{
			get { return _description; }
			set { SetValue(ref _description, value, nameof(Description)); }
		}

		public IList<ReminderViewModel> ReminderViewModels
		{
			get { return _reminderViewModels; }
			set { SetValue(ref _reminderViewModels, value, nameof(ReminderViewModels)); }
		}

		public ReminderDuration SnoozeDuration
		{
			get { return _snoozeDuration; }
			set { SetValue(ref _snoozeDuration, value, nameof(SnoozeDuration)); }
		}

		private static readonly Object Locker = new object();
		protected FrmReminderViewModel()
		{
			_reminderViewModelGuidToIndexDictionary = new Dictionary<Guid, int>();
			_reminderViewModels = new List<ReminderViewModel>();
			_snoozeDuration = new ReminderDuration(PELDEBEX.Library.Language.CommonResource.Snooze, TimeSpan.FromMinutes(0));
		}

		public bool AddReminders(IList<ReminderViewModel> reminderViewModels)
		{
			using (TimedLock.Lock(Locker))
			{
				bool metadataModified = false;
				bool minorChanges = false;

				foreach (ReminderViewModel reminderViewModel in reminderViewModels)
				{
					int index;
					if (_reminderViewModelGuidToIndexDictionary.TryGetValue(reminderViewModel.Id, out index))
					{
						// Only a name change or a new reminder forces a re-sort, because the order
						// depends on the name alone. A changed ItemDate replaces the entry in
						// place and still counts as modified metadata.
						minorChanges |= _reminderViewModels[index].Name != reminderViewModel.Name;
						if (_reminderViewModels[index].Name != reminderViewModel.Name || _reminderViewModels[index].ItemDate != reminderViewModel.ItemDate)
						{
							metadataModified = true;
							_reminderViewModels[index] = reminderViewModel;
						}
					}
					else
					{
						minorChanges = true;
						metadataModified = true;
						_reminderViewModels.Add(reminderViewModel);
					}
				}

				if (minorChanges)
				{
					// Sorts case-insensitively under the current culture and rewrites every index;
					// for example, names b, A, c become A, b, c at indexes 0, 1, 2.
					ReminderViewModels = _reminderViewModels.OrderBy(e => e.Name, StringComparer.CurrentCultureIgnoreCase).ToList();
					for (int i = 0; i < ReminderViewModels.Count; i++)
					{
						_reminderViewModelGuidToIndexDictionary[ReminderViewModels[i].Id] = i;
					}
				}

				// True when a reminder was added or its name or date changed; a batch of unchanged
				// reminders returns false.
				return metadataModified;
			}
		}

		public void Snooze(IList<ReminderViewModel> reminderViewModels, TimeSpan snoozeDuration)
		{
			using (TimedLock.Lock(Locker))
			{
				List<Guid> guids = reminderViewModels.Select(e => e.Id).ToList();
				// Passing a List<Guid> selects the protected abstract overload, not this method.
				Snooze(guids, snoozeDuration);
				RemoveReminders(guids);
			}
		}

        public void Dismiss(IList<ReminderViewModel> reminderViewModels)
        {
            using (TimedLock.Lock(Locker))
            {
				List<Guid> guids = reminderViewModels.Select(e => e.Id).ToList();
				Dismiss(guids);
				RemoveReminders(guids);
			}
        }

        public void DismissAll()
        {
            using (TimedLock.Lock(Locker))
            {
				Dismiss(ReminderViewModels.Select(e => e.Id).ToList());
				ReminderViewModels.Clear();
				_reminderViewModelGuidToIndexDictionary.Clear();
            }
        }

        private void RemoveReminders(IList<Guid> guids)
		{
			foreach (Guid guid in guids)
			{
				int index;
				if (!_reminderViewModelGuidToIndexDictionary.TryGetValue(guid, out index))
				{
					continue;
				}

				// RemoveAt shifts later items down by one, so the entries from index onward are
				// renumbered; removing B from A, B, C moves C from 2 to 1. Ids not in the map are
				// skipped, including a repeated Id that was already removed.
				ReminderViewModels.RemoveAt(index);
				_reminderViewModelGuidToIndexDictionary.Remove(guid);

				for (int i = index; i < ReminderViewModels.Count; i++)
				{
					_reminderViewModelGuidToIndexDictionary[ReminderViewModels[i].Id] = i;
				}
			}
		}
	}
}
