/*
 * Static helpers that parse text into an enum value, compare two lists with or without regard to
 * order, and build hash codes for lists (independent of order) and for single objects (null gives
 * 0).
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Common
{
	public static class Utilities
	{
		#region Enum Helpers 

		/// <summary>
		/// Enum.Parse throws if enumValue is null, if T is not an enum type, or if the text names
		/// no member of T.
		/// </summary>
		public static T ParseEnum<T>(string enumValue, bool ignoreCase = false)
		{
			return (T)Enum.Parse(typeof(T), enumValue, ignoreCase);
		}

		#endregion

		#region List Helpers

		public static bool IsListEqual<T>(IList<T> obj1, IList<T> obj2)
		{
			return IsListEqual(obj1, obj2, true);
		}

		public static bool IsListEqual<T>(IList<T> obj1, IList<T> obj2, bool ignoreOrder)
		{
			if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			if (obj1.Count != obj2.Count)
				return false;

			if (ignoreOrder)
			{
				// Matches each item of obj1 against a distinct item of obj2, so duplicate
				// counts must agree, e.g. [a, a, b] does not equal [a, b, b].
				List<T> remaining = new List<T>(obj2);
				foreach (T t in obj1)
				{
					if (!remaining.Remove(t))
						return false;
				}
			}
			else
			{
				for (int i = 0; i < obj1.Count; ++i)
				{
					if (ReferenceEquals(obj1[i], obj2[i]))
						continue;

					// Stops a null item in obj1 from reaching the Equals call below, which would
					// throw on it.
					if (ReferenceEquals(obj1[i], null))
						return false;

					if (!obj1[i].Equals(obj2[i]))
						return false;
				}
			}

			return true;
		}

		public static int GetListHashCode<T>(IList<T> list)
		{
			if (list == null)
				return 0;

			int hashVal = 0;

			// XOR-ing item hashes makes the result independent of order, so [a, b] and [b, a] hash
			// alike. Null items leave it unchanged, and a pair of equal items cancels out.
			foreach (T obj in list)
			{
				object val = obj;

				if (val != null)
					hashVal ^= val.GetHashCode();
				else
					hashVal ^= 0;
			}

			return hashVal;
		}

		#endregion

		public static int GetObjectHashCode<T>(T obj) where T : class
		{
			return ReferenceEquals(obj, null) ? 0 : obj.GetHashCode();
		}
	}
}
