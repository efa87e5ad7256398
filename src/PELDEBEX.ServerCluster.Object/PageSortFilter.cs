/*
 * Carries a paged, sorted and filtered query: filters, sorters, page size and number, search
 * keywords, a scope and a folder id. Equals compares all of these plus FullPath, with the three
 * lists compared through EquatableUtils, and GetHashCode mixes the same members so equal instances
 * hash alike. The extra == and != overloads with an object operand let comparisons against
 * object-typed values still reach Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
	[Serializable]
	[DataContract]
	public class PageSortFilter : IEquatable<PageSortFilter>
	{
		/// <summary>
		/// The default query is Scope.All with no filters or sorters, and page size and page number
		/// both zero.
		/// </summary>
		public PageSortFilter() : this(Scope.All, null, null, 0, 0) { }

		public PageSortFilter(Scope scope, IList<Filter> filters, IList<Sorter> sorters, int pageSize, int pageNumber)
		{
			// A scope outside the enum's defined members, such as a cast integer, falls back to
			// default(Scope).
			Scope = Enum.IsDefined(typeof (Scope), scope) ? scope : default(Scope);

			Filters = filters;
			Sorters = sorters;
			PageSize = pageSize;
			PageNumber = pageNumber;
			// Keywords starts as an empty list, never null, while filters and sorters keep
			// whatever was passed, null included.
			Keywords = new List<string>();
		}

		public PageSortFilter(IList<Filter> filters, IList<Sorter> sorters, int pageSize, int pageNumber)
			: this(Scope.All, filters, sorters, pageSize, pageNumber) { }

		[DataMember]
		public IList<Filter> Filters { get; set; }

		[DataMember]
		public IList<Sorter> Sorters { get; set; }

		[DataMember]
		public int PageNumber { get; set; }

		[DataMember]
		public int PageSize { get; set; }

		[DataMember]
		public IList<string> Keywords { get; set; }

		[DataMember]
		public Scope Scope { get; set; }

		[DataMember]
		public Guid FolderId { get; set; }

		/// <summary>
		/// FullPath has no DataMember, so data-contract serialization leaves it out, yet it still
		/// takes part in Equals and GetHashCode.
		/// </summary>
		public bool FullPath { get; set; }

		/// <summary>
		/// Replaces the keyword list rather than appending to it.
		/// </summary>
		public void AddKeywords(string keywords)
		{
			Keywords = ObjectInterfaceUtils.GetKeywords(keywords);
		}

		public bool Equals(PageSortFilter other)
		{
			if (ReferenceEquals(other, this))
				return true;
			if (other == null)
				return false;

			return PageNumber == other.PageNumber && PageSize == other.PageSize &&
				EquatableUtils.IsListEqual(Filters, other.Filters) &&
				EquatableUtils.IsListEqual(Sorters, other.Sorters) &&
				EquatableUtils.IsListEqual(Keywords, other.Keywords) &&
				Scope == other.Scope && FullPath == other.FullPath && FolderId == other.FolderId;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this))
				return true;
			if (obj == null)
				return false;
			if (obj.GetType() != GetType())
				return false;

			var other = (PageSortFilter)obj;
			return Equals(other);
		}

		public override int GetHashCode()
		{
			// Multiply-and-xor with 397 over the same members Equals compares, and the list hashes
			// come from EquatableUtils.
			return (((((((((((PageNumber.GetHashCode()*397) ^
					PageSize.GetHashCode())*397) ^
					EquatableUtils.GetListHashCode(Filters))*397) ^
					EquatableUtils.GetListHashCode(Sorters))*397) ^
					EquatableUtils.GetListHashCode(Keywords))*397) ^
					Scope.GetHashCode())*397 ^
					FullPath.GetHashCode())*397 ^
					FolderId.GetHashCode();
		}

		public static bool operator ==(PageSortFilter obj1, PageSortFilter obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(PageSortFilter obj1, PageSortFilter obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Overloads with an object operand go through Equals(object), so the other side must have
		/// exactly this runtime type to compare equal.
		/// </summary>
		public static bool operator ==(PageSortFilter obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(PageSortFilter obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, PageSortFilter obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, PageSortFilter obj2)
		{
			return !(obj1 == obj2);
		}
	}
}
