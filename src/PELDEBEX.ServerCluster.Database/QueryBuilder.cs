using System;
using System.Data.SqlTypes;
using System.Linq;
using System.Reflection;
using System.Text;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Database
{
	/// <summary>
	/// Static helpers that turn the table, column and key metadata held in TypeInfoCollection into
	/// SQL text and matching parameter sets; every method returns null when the type name is not
	/// registered.
	/// </summary>
	public class QueryBuilder
	{
		public static string BuildLoadAllQuery(string typeName)
		{
			TypeInfo info = TypeInfoCollection.GetInfo(typeName);
			if (info == null) return null;

			// The table hint is appended after the table name, so the query reads committed and
			// uncommitted rows alike without waiting on locks.
			return @"SELECT * FROM " + info.ItemAttribute.TableName + @" (NOLOCK)";
		}

		public static string BuildLoadAllObjectBaseQuery<T>()
		{
			TypeInfo info = TypeInfoCollection.GetInfo(typeof(T).Name);
			if (info == null) return null;

			return @"SELECT * FROM " + info.ItemAttribute.TableName + @" (NOLOCK)";
		}

		public static string BuildLoadAllQuery<T>()
		{
			TypeInfo info = TypeInfoCollection.GetInfo(typeof(T).Name);
			if (info == null) return null;

			// Always paired with BuildLoadAllParams, which supplies @ModifiedDate; rows changed on
			// or after that moment are returned.
			return @"SELECT * FROM " + info.ItemAttribute.TableName + @" (NOLOCK) WHERE " + "ModifiedDate >= @ModifiedDate";
		}

		public static Parameters BuildLoadAllParams(DateTime from)
		{
			// Sets an early date if DateTime.MinValue was given as a parameter - the database can't handle DateTime.MinValue as the date
			if (from < SqlDateTime.MinValue.Value)
				from = SqlDateTime.MinValue.Value;

			Parameters results = new Parameters();
			results.Add("@ModifiedDate", from);
			return results;
		}

		public static string BuildLoadQuery(string typeName)
		{
			TypeInfo info = TypeInfoCollection.GetInfo(typeName);
			if (info == null) return null;

			// A registered type whose members carry no primary FieldAttribute leaves
			// PrimaryAttribute null, so this line throws for such types.
			string idCondition = BuildIdCondition(info.PrimaryAttribute.ColumnName);
			string s = @"SELECT * FROM " + info.ItemAttribute.TableName + @" WHERE " + idCondition;
			// Soft-deleted rows are filtered only when the table declares an IsRemoved column; the
			// literal 0 here is what keeps the @IsRemoved parameter from BuildLoadParams from
			// appearing in the text.
			if (info.ItemAttribute.HasIsRemoved) s += @" AND IsRemoved = 0";

			return s;
		}

		public static Parameters BuildLoadParams(Guid id, string typeName)
		{
			TypeInfo info = TypeInfoCollection.GetInfo(typeName);
			if (info == null) return null;

			Parameters results = BuildIdParams(id, info.PrimaryAttribute.ColumnName);
			if (info.ItemAttribute.HasIsRemoved) results.Add("@IsRemoved", 0);

			return results;
		}

		/// <summary>
		/// Generates the query for an insert statement base on an item queried from the database.
		/// </summary>
		/// <param name="type">The type whose metadata describes the query</param>
		/// <returns>A sql insert query statement</returns>
		/// <remarks>If the database is modified and the structure of the item table changed, the query also changes</remarks>
		public static string BuildInsertQuery(Type type)
		{
			TypeInfo info = TypeInfoCollection.GetInfo(type.Name);
			if (info == null) return null;

			// Builds the column names section
			StringBuilder builder = new StringBuilder();
			// Column order follows the FieldNames enumeration; the values loop below walks the
			// same collection with the same filters, so the Nth column always lines up with the
			// Nth parameter.
			foreach (string fieldName in info.FieldNames)
			{
				var field = info[fieldName];

				if (field != null)
				{
					// A member named IsRemoved is written only when the item attribute says the
					// table has that column.
					if (fieldName != "IsRemoved" || info.ItemAttribute.HasIsRemoved)
					{
						// Don't add when excluded
						if (!info.ItemAttribute.ExcludedFields.Contains(fieldName))
						{
							// Puts the column name in the build
							builder.Append(field.ColumnName);

							// Just defines the column separator
							builder.AppendFormat(", ");
						}
					}
				}
			}

			// Setups the SQL code with the correct columns and values destination
			string columnNames = builder.Length > 2 ? builder.ToString(0, builder.Length - 2) : String.Empty;

			// Builds the values section
			builder = new StringBuilder();
			foreach (string fieldName in info.FieldNames)
			{
				var field = info[fieldName];
				if (field != null)
				{
					if (fieldName != "IsRemoved" || info.ItemAttribute.HasIsRemoved)
					{
						// Don't add when excluded
						if (!info.ItemAttribute.ExcludedFields.Contains(fieldName))
						{
							// Puts the parameter in the build
							builder.Append('@');
							// Each parameter is named after its column, so BuildInsertParams must
							// add exactly "@" + ColumnName for every column listed here.
							builder.Append(field.ColumnName);

							// Just defines the column values separator
							builder.Append(", ");
						}
					}
				}
			}

			// Setups the SQL code with the correct columns and values destination
			string columnValues = builder.Length > 2 ? builder.ToString(0, builder.Length - 2) : String.Empty;

			// If every field is filtered out, both lists are empty and the statement becomes
			// "INSERT INTO T () VALUES ()", which the server rejects.
			return @"INSERT INTO " + info.ItemAttribute.TableName + @" (" + columnNames + @") VALUES (" + columnValues + @")";
		}

		/// <summary>
		/// Generates the parameters for an insert statement based on an item queried from the database.
		/// </summary>
		/// <param name="obj">Object instance with the values to be bound</param>
		/// <returns>A collection of SqlParameters</returns>
		public static Parameters BuildInsertParams(IObjectBase obj)
		{
			TypeInfo info = TypeInfoCollection.GetInfo(obj.GetType().Name);
			if (info == null) return null;
			var results = new Parameters();
			foreach (string fieldName in info.FieldNames)
			{
				var field = info[fieldName];
				if (field != null)
				{
					if (fieldName != "IsRemoved" || info.ItemAttribute.HasIsRemoved)
					{
						// Don't add when excluded
						if (!info.ItemAttribute.ExcludedFields.Contains(fieldName))
						{
							// Unlike the query builder, identity columns are not skipped here, so
							// a key value set on the object is sent with the insert.
							object fieldValue;

							// Switch to property name or field name
							var prop = info.Type.GetProperty(fieldName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
							// Properties are tried first and, if none is found, a non-public
							// instance field of the same name is read; a member that is neither
							// produces no parameter, leaving the query referencing an unbound
							// name.
							if (prop != null)
							{
								// Get Value
								fieldValue = prop.GetValue(obj, null);

								// Replace DateTime.Min with null
								if (field.SqlDbType != System.Data.SqlDbType.DateTime2 && fieldValue is DateTime)
								{
									var value = (DateTime)fieldValue;
									// Columns narrower than DateTime2 cannot hold
									// DateTime.MinValue, so an unset date is stored as NULL;
									// DateTime2 columns keep the value as is.
									if (value == DateTime.MinValue) fieldValue = null;
								}

								// Enum handling
								if (prop.PropertyType.IsEnum && field.Type != null)
								{
									// Enum => string
									results.Add("@" + field.ColumnName, fieldValue != null ? fieldValue.ToString() : null);
								}
								else
								{
									// Other
									results.Add("@" + field.ColumnName, fieldValue, field.SqlDbType);
								}
							}
							else
							{
								// Public fields are not searched here, only non-public ones.
								var pField = info.Type.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);
								if (pField != null)
								{
									// Get Value
									fieldValue = pField.GetValue(obj);

									// Replace DateTime.Min with null
									if (field.SqlDbType != System.Data.SqlDbType.DateTime2 && fieldValue is DateTime dt)
									{
										if (dt == DateTime.MinValue) fieldValue = null;
									}

									// Enum handling
									if (pField.FieldType.IsEnum && field.Type != null)
									{
										// Enum => string
										results.Add("@" + field.ColumnName, fieldValue != null ? fieldValue.ToString() : null);
									}
									else
									{
										// Other
										results.Add("@" + field.ColumnName, fieldValue, field.SqlDbType);
									}
								}
							}
						}
					}
				}
			}
			return results;
		}

		/// <summary>
		/// Generates the query for an update statement based on the item queried from the database.
		/// </summary>
		/// <param name="type">The type information of the system</param>
		/// <returns>A sql update query statement</returns>
		/// <remarks>If the database is modified and the structure of the item table changed, the query also changes</remarks>
		public static string BuildUpdateQuery(Type type)
		{
			return BuildUpdateQuery(type.Name);
		}
		/// <summary>
		/// Generates the query for an update statement base on an item queried from the database
		/// </summary>
		/// <param name="typeName">Represents the type name</param>
		/// <returns>A sql update query statement</returns>
		/// <remarks>If the database is modified and the structure of the item table changed, the query also changes</remarks>
		public static string BuildUpdateQuery(string typeName)
		{
			TypeInfo info = TypeInfoCollection.GetInfo(typeName);
			if (info == null) return null;

			StringBuilder builder = new StringBuilder();
			foreach (string fieldName in info.FieldNames)
			{
				var field = info[fieldName];
				// Identity columns are left out of the SET list since the server generates their
				// values.
				if (field != null && field.IsIdentity == false)
				{
					if (fieldName != "IsRemoved" || info.ItemAttribute.HasIsRemoved)
					{
						// Don't add when excluded
						if (!info.ItemAttribute.ExcludedFields.Contains(fieldName))
						{
							if (builder.Length != 0) builder.AppendFormat(", ");
							// Gives "Name = @Name"; the primary key column, when it is not an
							// identity, is also assigned to itself here using the same @Key
							// parameter that the WHERE clause uses.
							builder.AppendFormat("{0} = @{0}", field.ColumnName);
						}
					}
				}
			}
			string valuesSetup = builder.ToString();

			// With no updatable columns the text becomes "UPDATE T SET  WHERE ...", which is
			// invalid SQL.
			return @"UPDATE " + info.ItemAttribute.TableName + @" SET " + valuesSetup + @" WHERE " + BuildIdCondition(info.PrimaryAttribute.ColumnName);
		}

		/// <summary>
		/// Generates the parameters for an update statement based on an item queried from the database
		/// </summary>
		/// <param name="obj">Object instance with the values to be bound</param>
		/// <returns>A collection of SqlParameters</returns>
		public static Parameters BuildUpdateParams(IObjectBase obj)
		{
			TypeInfo info = TypeInfoCollection.GetInfo(obj.GetType().Name);
			if (info == null) return null;

			// Loads all params
			var results = new Parameters();
			foreach (string fieldName in info.FieldNames)
			{
				var field = info[fieldName];
				if (field != null && field.IsIdentity == false)
				{
					if (fieldName != "IsRemoved" || info.ItemAttribute.HasIsRemoved)
					{
						// Don't add when excluded
						if (!info.ItemAttribute.ExcludedFields.Contains(fieldName))
						{
							// Switch to property name or field name
							var prop = info.Type.GetProperty(fieldName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
							if (prop != null)
							{
								// Get Value
								object fieldValue = prop.GetValue(obj, null);

								// Replace DateTime.Min with null
								if (field.SqlDbType != System.Data.SqlDbType.DateTime2 && fieldValue is DateTime)
								{
									var value = (DateTime)fieldValue;
									if (value == DateTime.MinValue) fieldValue = null;
								}

								// Enum handling
								if (prop.PropertyType.IsEnum && field.Type != null)
								{
									// Enum => string
									results.Add("@" + field.ColumnName, fieldValue != null ? fieldValue.ToString() : null);
								}
								else
								{
									// Other
									results.Add("@" + field.ColumnName, fieldValue, field.SqlDbType);
								}
							}
							else
							{
								var pField = info.Type.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);
								if (pField != null)
								{
									// Get Value
									object fieldValue = pField.GetValue(obj);

									// Replace DateTime.Min with null
									if (field.SqlDbType != System.Data.SqlDbType.DateTime2 && fieldValue is DateTime dt)
									{
										if (dt == DateTime.MinValue) fieldValue = null;
									}

									// Enum handling
									if (pField.FieldType.IsEnum && field.Type != null)
									{
										// Enum => string
										results.Add("@" + field.ColumnName, fieldValue != null ? fieldValue.ToString() : null);
									}
									else
									{
										// Other
										results.Add("@" + field.ColumnName, fieldValue, field.SqlDbType);
									}
								}
							}
						}
					}
				}
			}

			// The cast assumes every updatable object carries a Guid Id; any other IObjectBase
			// throws InvalidCastException here.
			results.Add("@" + info.PrimaryAttribute.ColumnName, ((IObjectBase<Guid>)obj).Id);
			return results;
		}

		public static Parameters BuildIdParams(Guid id, string idName)
		{
			var results = new Parameters();
			results.Add("@" + idName, id);
			return results;
		}

		public static string BuildPermanentDeleteQuery(string typeName)
		{
			TypeInfo info = TypeInfoCollection.GetInfo(typeName);
			if (info == null) return null;

			return @"DELETE FROM " + info.ItemAttribute.TableName + @" WHERE " + BuildIdCondition(info.PrimaryAttribute.ColumnName);
		}

		public static Parameters BuildPermanentDeleteParams(string typeName, Guid id)
		{
			TypeInfo info = TypeInfoCollection.GetInfo(typeName);
			if (info == null) return null;
			return BuildIdParams(id, info.PrimaryAttribute.ColumnName);
		}

		private static string BuildIdCondition(string columnName) { return columnName + @" = @" + columnName; }

		public static bool HasIsRemovedField(String typeName)
		{
			var typeInfo = PELDEBEX.ServerCluster.Database.TypeInfoCollection.GetInfo(typeName);
			// Unlike the other lookups, an unknown type name is not guarded, so a null TypeInfo
			// throws NullReferenceException.
			return typeInfo.ItemAttribute.HasIsRemoved;
		}
	}
}
