/*
 * Class-level attribute that names a table and records table options: removal flag, excluded
 * fields, generic-parent and system flags, and folder names.
 */
using System;

namespace PELDEBEX.ServerCluster.Object
{
	[AttributeUsage( AttributeTargets.Class, Inherited = false )]
	public class ItemAttribute : Attribute
	{
		/// <summary>
		/// This constructor marks the item read-only and sets no table. ExcludedFields stays empty,
		/// while ExternalFolderNames stays null.
		/// </summary>
		public ItemAttribute() => IsReadOnly = true;

		public ItemAttribute( string tableName, bool hasIsRemoved = true, string[] excludedFields = null, bool isGenericParent = false, string[] externalFolderNames = null )
		{
			IsGenericParent = isGenericParent;
			// Null arrays become empty ones, so callers of this constructor can iterate them
			// without a null check.
			ExternalFolderNames = externalFolderNames ?? [];
			ExcludedFields = excludedFields ?? [];
			TableName = tableName;
			HasIsRemoved = hasIsRemoved;
		}

		public string TableName { get; }

		public bool HasIsRemoved { get; }

		public bool IsReadOnly { get; set; }

		public string[] ExcludedFields { get; set; } = [];

		public bool IsGenericParent { get; }

		public string[] ExternalFolderNames { get; }

		public bool IsSystem { get; set; }
	}
}
