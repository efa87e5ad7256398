/*
 * Attribute for properties and fields that names their column, and can also give a SQL type,
 * primary and identity flags, and a Type.
 */
using System;
using System.Data;

namespace PELDEBEX.ServerCluster.Object
{
	[AttributeUsage( AttributeTargets.Property | AttributeTargets.Field )]
	public class FieldAttribute : Attribute
	{
		public FieldAttribute( string fieldName )
		{
			ColumnName = fieldName;
		}

		public FieldAttribute( string columnName, SqlDbType sqlDbType )
			: this( columnName )
		{
			// SqlDbType is nullable; the one-argument constructor leaves it null.
			SqlDbType = sqlDbType;
		}

		public string ColumnName { get; private set; }

		public bool IsPrimary { get; set; }

		public bool IsIdentity { get; set; }

		public SqlDbType? SqlDbType { get; set; }

		public Type Type { get; set; }
	}
}
