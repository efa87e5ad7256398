/*
 * Describes one sort key as a property name plus a direction. It can be built directly, from a
 * direction string, or by parsing text such as "Name desc". Equality and hashing use both fields,
 * so two sorters built in different ways compare equal whenever property and direction match. The
 * == overloads follow the same pattern as the other value types in this namespace.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
	[Serializable]
	[DataContract]
	public class Sorter
	{
		public Sorter() { }

		public Sorter(string property, string direction)
		{
			// Only a direction equal to Constants.ASC gives Ascending, and anything else, null
			// included, becomes Descending.
			Direction = (direction == Constants.ASC) ? SortDirection.Ascending : SortDirection.Descending;
			Property = property;
		}

		public Sorter(string property, SortDirection direction)
		{
			Direction = direction;
			Property = property;
		}

		public Sorter(string sorterString)
		{
			// The property is the first space-separated word. A null, empty or all-space string is
			// not accepted: it leaves no parts, so taking the first one throws.
			var strSorter = sorterString.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
			Property = strSorter[0].Trim();
			// Here the default flips. Only a second word matching Constants.DESC gives Descending,
			// so "Name" alone or "Name asc" sorts ascending, and any words after the second are
			// ignored.
			Direction = strSorter.Length > 1 && strSorter[1].EqualsInvariant(Constants.DESC) ? SortDirection.Descending : SortDirection.Ascending;
		}

		[DataMember]
		public string Property { get; set; }
		[DataMember]
		public SortDirection Direction { get; set; }

		public bool Equals(Sorter other)
		{
			if (ReferenceEquals(other, this))
				return true;
			if (other == null)
				return false;

			return Property == other.Property &&
			       Direction == other.Direction;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this))
				return true;
			if (obj == null)
				return false;
			if (obj.GetType() != GetType())
				return false;
			var other = (Sorter) obj;
			return Equals(other);
		}

		public override int GetHashCode()
		{
			// A null Property contributes zero to the hash.
			return ((Property == null ? 0 : Property.GetHashCode())*397) ^
				   Direction.GetHashCode();
		}

		public static bool operator ==(Sorter obj1, Sorter obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(Sorter obj1, Sorter obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(Sorter obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(Sorter obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, Sorter obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, Sorter obj2)
		{
			return !(obj1 == obj2);
		}
	}
}
