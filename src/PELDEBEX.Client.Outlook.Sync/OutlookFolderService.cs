/*
 * Tracks which folder ids belong together, as a forest stored in one dictionary mapping each id to
 * a parent id, where a root maps to itself. LinkOutlookFolderId joins two ids by pointing one
 * tree's root, or a new id, at the other side. IsContainOutlookFolderId walks that forest to ask
 * whether a given id shares a chain with any id in a caller's set. Initialize empties the map, so
 * links only last until the next call to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Outlook.Model;

namespace PELDEBEX.Client.Outlook.Sync
{
	/// <summary>
	/// 并查集的分析
	/// </summary>
	public class OutlookFolderService : IOutlookFolderService
	{
		#region 构造

		/// <summary>
		/// 构造
		/// </summary>
		public OutlookFolderService()
		{
			// Key is a folder id, value is its parent; a root is stored with itself as value.
			_dictionary = new Dictionary<OutlookFolderId, OutlookFolderId>();
		}

		#endregion

		#region IOutlookFolderService实现

		public void Initialize()
		{
			_dictionary.Clear();
		}

		/// <summary>
		/// 链接一个ID
		/// </summary>
		/// <param name="outlookFolderId1"></param>
		/// <param name="outlookFolderId2"></param>
		public void LinkOutlookFolderId(OutlookFolderId outlookFolderId1, OutlookFolderId outlookFolderId2)
		{
			if (outlookFolderId1 == null) throw new ArgumentNullException(nameof(outlookFolderId1));
			if (outlookFolderId2 == null) throw new ArgumentNullException(nameof(outlookFolderId2));

			// Each lookup returns the id's root, or null when the id or some id on its path has no
			// entry.
			var firstId = FindOutlookFolderId(outlookFolderId1);
			var secondId = FindOutlookFolderId(outlookFolderId2);

			//相等的情况下，保证一个自己指向自己
			if (outlookFolderId1 == outlookFolderId2)
			{
				// Linking an id to itself only registers it as its own root, and only when it
				// isn't already in a tree.
				if (firstId == null)
				{
					_dictionary[outlookFolderId1] = outlookFolderId1;
				}
				return;
			}

			//两个都为空的情况
			if (firstId == null && secondId == null)
			{
				// Neither id is known yet: the second becomes the root and the first hangs under
				// it.
				_dictionary[outlookFolderId1] = outlookFolderId2;
				_dictionary[outlookFolderId2] = outlookFolderId2;
				return;
			}

			//第一个节点为空的情况
			if (firstId == null)
			{
				// The second id's tree is hung under the new first id, which becomes the overall
				// root.
				_dictionary[secondId] = outlookFolderId1;
				_dictionary[outlookFolderId1] = outlookFolderId1;
				return;
			}
			//第二个节点为空的情况
			if (secondId == null)
			{
				// The first id's tree is hung under the new second id, which becomes the overall
				// root.
				_dictionary[firstId] = outlookFolderId2;
				_dictionary[outlookFolderId2] = outlookFolderId2;
				return;
			}

			//如果第一个这个和第二个不同，那么连接
			if (firstId != secondId)
			{
				// Both are known with different roots: the second tree's root is attached below
				// the deepest node reached by walking down from the first root, so the first root
				// stays the root of the joined tree.
				var rootFirstFolderId = DeepFindOutlookFolderId(firstId);
				_dictionary[secondId] = rootFirstFolderId;
			}
		}

		/// <summary>
		/// 是否包含在列表里面
		/// </summary>
		/// <param name="outlookFolderIds"></param>
		/// <param name="checkOutlookFolderId"></param>
		/// <returns></returns>
		public bool IsContainOutlookFolderId(ISet<OutlookFolderId> outlookFolderIds,
			OutlookFolderId checkOutlookFolderId)
		{
			if (outlookFolderIds == null)
			{
				// A null set is treated as empty, so only the forest walk below can answer.
				outlookFolderIds = new HashSet<OutlookFolderId>();
			}

			if (checkOutlookFolderId == null)
			{
				return false;
			}

			if (outlookFolderIds.Contains(checkOutlookFolderId))
			{
				return true;
			}

			// Start at the bottom of the chain below the id and climb parent links to the root,
			// testing each id. Example: after linking new A to new B (A→B, B→B), checking B
			// against {A} goes down from B to A, finds A and returns true.
			var outlookFolderId = DeepFindOutlookFolderId(checkOutlookFolderId);
			while (true)
			{
				if (outlookFolderId == null)
				{
					return false;
				}
				if (outlookFolderIds.Contains(outlookFolderId))
				{
					return true;
				}
				_dictionary.TryGetValue(outlookFolderId, out var outlookFolderId1);
				if (outlookFolderId1 == null)
				{
					return false;
				}

				// A self-mapped id is a root, so the climb ends here without a match.
				if (outlookFolderId == outlookFolderId1)
				{
					return false;
				}

				outlookFolderId = outlookFolderId1;
			}
		}

		#endregion

		#region 内部辅助方法

		/// <summary>
		/// 递归找到根节点
		/// </summary>
		/// <param name="outlookFolderId"></param>
		/// <returns></returns>
		private OutlookFolderId FindOutlookFolderId(OutlookFolderId outlookFolderId)
		{
			while (true)
			{
				// An id absent from the map yields null here, which ends the search with no root.
				_dictionary.TryGetValue(outlookFolderId, out var parentOutlookFolderId);
				if (parentOutlookFolderId == null)
				{
					return null;
				}
				if (outlookFolderId == parentOutlookFolderId)
				{
					return outlookFolderId;
				}

				outlookFolderId = parentOutlookFolderId;
			}
		}

		private OutlookFolderId DeepFindOutlookFolderId(OutlookFolderId outlookFolderId)
		{
			// Builds a reverse map from parent to child, leaving out self-mapped roots, so the
			// walk can go downward.
			var addressDictionary = _dictionary
				.Where(m => m.Key != m.Value)
				.ToDictionary(m => m.Value, m => m.Key);
			while (true)
			{
				// Stops at the first id that no other id points to, and returns it.
				if (!addressDictionary.TryGetValue(outlookFolderId, out var targetfolder))
				{
					return outlookFolderId;
				}
				outlookFolderId = targetfolder;
			}
		}

		#endregion

		#region 字段

		/// <summary>
		/// 字典
		/// </summary>
		private readonly IDictionary<OutlookFolderId, OutlookFolderId> _dictionary;

		#endregion
	}
}
