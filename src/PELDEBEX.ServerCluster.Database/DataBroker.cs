/*
 * Maps database rows to objects and writes objects back, caching generated SQL text in static
 * dictionaries keyed by type or table name. Reads run a query on an Access and then drain
 * access.Connection.ADOReader through LoadList. LoadList either reads column 0 for simple types or
 * fills an instance's mapped fields and properties by reflection, with optional skip-and-take
 * paging. Writes fetch their query text from a cache, building it with QueryBuilder on first use
 * under that cache's lock, then pass QueryBuilder parameters to Access. Insert and Update stamp
 * Version and Timestamp themselves, while the Sync methods write the caller's header values after
 * checking an old header against the stored row, process lists item by item, and rethrow the last
 * failure after the loop.
 */
namespace PELDEBEX.ServerCluster.Database
{
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.CustomException;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

#endregion Using Directives

/// <summary>
/// Every member is static and the query caches are shared by all callers in the process, so each
/// cache's check-then-add runs under its own lock object.
/// </summary>
public class DataBroker
{
    #region Constants and Fields

    /// <summary>
    /// Guards LoadQueries; the lock is held only while the query text is looked up or added, never
    /// while the query runs.
    /// </summary>
    private static readonly object DboLockObject = new object();

    /// <summary>
    /// Supplies the UtcNowTrimed value used for every Timestamp and ModifiedOn written by Insert,
    /// Update&lt;T&gt; and the Delete overloads.
    /// </summary>
    private static readonly IDateTime DateTimeProvider = new DateTimeSystem();

    /// <summary>
    /// Load query text keyed by simple type name (Load&lt;T&gt;) or by the typeName argument
    /// (Load); this class only adds entries, so each key's query is built once per process.
    /// </summary>
    private static readonly IDictionary<string, string> LoadQueries = new Dictionary<string, string>();

    /// <summary>
    /// LoadAllSync query text keyed by its typeName argument.
    /// </summary>
    private static readonly IDictionary<string, string> LoadAllQueries = new Dictionary<string, string>();

    /// <summary>
    /// Insert&lt;T&gt; and Replicate key this by typeof(T).Name and InsertSync by table name, so
    /// one entry serves both when a table name equals a type name.
    /// </summary>
    private static readonly IDictionary<string, string> InsertQueries = new Dictionary<string, string>();

    /// <summary>
    /// Update&lt;T&gt; keys this by the runtime type name, Replicate by typeof(T).Name, and
    /// UpdateSync, DeleteSync and the private Update by table name.
    /// </summary>
    private static readonly IDictionary<string, string> UpdateQueries = new Dictionary<string, string>();

    /// <summary>
    /// Filled only by DeleteSync, for tables that QueryBuilder reports as having no IsRemoved
    /// field.
    /// </summary>
    private static readonly IDictionary<string, string> PermanentDeleteQueries = new Dictionary<string, string>();

    /// <summary>
    /// Guards LoadAllQueries.
    /// </summary>
    private static readonly object LoadAllLockObject = new object();

    /// <summary>
    /// Guards InsertQueries, which Insert&lt;T&gt;, Replicate and InsertSync all use.
    /// </summary>
    private static readonly object InsertLockObject = new object();

    /// <summary>
    /// Guards PermanentDeleteQueries.
    /// </summary>
    private static readonly object DeleteLockObject = new object();

    /// <summary>
    /// Guards UpdateQueries, which Update&lt;T&gt;, Replicate, UpdateSync, DeleteSync and the
    /// private Update all use.
    /// </summary>
    private static readonly object UpdateLockObject = new object();

    /// <summary>
    /// TimeSpan(0, 0, 60) is hours, minutes and seconds, so every TimedLock.Lock call here is given
    /// a 60-second limit.
    /// </summary>
    private static readonly TimeSpan LockTimeout = new TimeSpan(0, 0, 60);

    #endregion Constants and Fields

    #region Public Methods

    /// <summary>
    /// Unpaged read: restrictSize is false, so the -1 start and size are never looked at and the
    /// out total is thrown away.
    /// </summary>
    public static IList<T> LoadList<T>(Access access)
    {
        int o;
        return LoadList<T>(access, false, -1, -1, out o);
    }

    /// <summary>
    /// Maps the reader left on access by an earlier Query call, so the query must run first; the
    /// using block disposes the reader when the rows run out or the paging break fires.
    /// </summary>
    public static IList<T> LoadList<T>(Access access, bool restrictSize, int startIndex, int size, out int total)
    {
        List<T> list = new List<T>();

        int count = 0;
        int l = 0;

        using (IDataReader reader = access.Connection.ADOReader)
        {
            while (reader.Read())
            {
                // Rows before startIndex are read and counted but not mapped. Example: startIndex
                // 10, size 5 over 30 rows skips rows 0 to 9 (count 10), maps rows 10 to 14 (l 5,
                // count 15), then breaks on row 15, so total is 15, not 30.
                if (restrictSize && count < startIndex)
                {
                    ++count;
                    continue;
                }

                // With restrictSize, a size of 0 or below returns an empty list, though skipped
                // rows are still counted into total.
                if (restrictSize && l >= size)
                {
                    break;
                }

                // Simple types read only column 0 and skip reflection; the cast unboxes, so the
                // column value must already be exactly of type T, for example an Int64 column
                // cannot be read as int.
                if (typeof(Guid) == typeof(T) || typeof(int) == typeof(T) || typeof(long) == typeof(T) ||
                    typeof(string) == typeof(T) || typeof(DateTime) == typeof(T) || typeof(double) == typeof(T))
                {
                    // A row with no columns or a NULL first column adds default(T), i.e.
                    // Guid.Empty, 0, null, DateTime.MinValue or 0.0, whereas the typeName overload
                    // adds -1 for numbers.
                    if (reader.FieldCount == 0 || reader[0] == DBNull.Value)
                    {
                        list.Add(default(T));
                    }
                    else
                    {
                        list.Add((T)reader[0]);
                    }
                }
                else
                {
                    // Mapping data is found by simple class name; only members that TypeInfo
                    // indexes to a FieldAttribute are filled, and the column read comes from that
                    // attribute, not from the member name.
                    TypeInfo info = TypeInfoCollection.GetInfo(typeof(T).Name);
                    Type type = info.Type;
                    IList<FieldInfo> fields = Helper.GetFields(type);

                    // Activator.CreateInstance needs a public parameterless constructor; members
                    // without a FieldAttribute keep whatever that constructor set.
                    T obj = (T)Activator.CreateInstance(typeof(T));

                    foreach (FieldInfo field in fields)
                    {
                        FieldAttribute attribute = info[field.Name];
                        if (attribute == null)
                        {
                            continue;
                        }

                        // DBNull becomes a fixed value instead of leaving the member as
                        // constructed: Guid.Empty, -1 for int and long, DateTime.MinValue, and
                        // null for everything else.
                        if (reader[attribute.ColumnName] == DBNull.Value)
                        {
                            if (field.FieldType == typeof(Guid))
                            {
                                field.SetValue(obj, Guid.Empty);
                            }
                            else if (field.FieldType == typeof(int))
                            {
                                field.SetValue(obj, -1);
                            }
                            else if (field.FieldType == typeof(long))
                            {
                                field.SetValue(obj, -1);
                            }
                            else if (field.FieldType == typeof(string))
                            {
                                field.SetValue(obj, null);
                            }
                            else if (field.FieldType == typeof(DateTime))
                            {
                                field.SetValue(obj, DateTime.MinValue);
                            }
                            else
                            {
                                field.SetValue(obj, null);
                            }
                        }
                        else if (field.FieldType.IsEnum)
                        {
                            // With attribute.Type set, the stored value is turned into text and
                            // handed to Enum.Parse for that type, which takes a name or a number;
                            // without it, Enum.ToObject converts the raw integral value to the
                            // field's enum type.
                            if (attribute.Type != null)
                            {
                                object val = reader[attribute.ColumnName];
                                if (val != DBNull.Value)
                                {
                                    field.SetValue(obj, Enum.Parse(attribute.Type, val.ToString()));
                                }
                            }
                            else
                            {
                                field.SetValue(obj, Enum.ToObject(field.FieldType, reader[attribute.ColumnName]));
                            }
                        }
                        else if (field.FieldType == typeof(Guid?))
                        {
                            // Convert.ChangeType cannot target a Nullable type, so the underlying
                            // type is passed; a value already of that type comes back unchanged
                            // and boxes into the nullable field.
                            field.SetValue(obj, Convert.ChangeType(reader[attribute.ColumnName], typeof(Guid)));
                        }
                        else if (field.FieldType == typeof(DateTime?))
                        {
                            field.SetValue(obj, Convert.ChangeType(reader[attribute.ColumnName], typeof(DateTime)));
                        }
                        else
                        {
                            // Any other member type goes through Convert.ChangeType, so a column
                            // of a different convertible type, such as a decimal column into a
                            // double field, is converted rather than assigned as is.
                            field.SetValue(obj, Convert.ChangeType(reader[attribute.ColumnName], field.FieldType));
                        }
                    }

                    // The property pass follows the field rules and adds branches for double? and
                    // int?, which the field pass has no branch for.
                    foreach (PropertyInfo property in Helper.GetProperties(type))
                    {
                        FieldAttribute attribute = info[property.Name];
                        if (attribute == null)
                        {
                            continue;
                        }

                        if (reader[attribute.ColumnName] == DBNull.Value)
                        {
                            if (property.PropertyType == typeof(Guid))
                            {
                                property.SetValue(obj, Guid.Empty, null);
                            }
                            else if (property.PropertyType == typeof(int))
                            {
                                property.SetValue(obj, -1, null);
                            }
                            else if (property.PropertyType == typeof(long))
                            {
                                property.SetValue(obj, -1, null);
                            }
                            else if (property.PropertyType == typeof(string))
                            {
                                property.SetValue(obj, null, null);
                            }
                            else if (property.PropertyType == typeof(DateTime))
                            {
                                property.SetValue(obj, DateTime.MinValue, null);
                            }
                            else
                            {
                                property.SetValue(obj, null, null);
                            }
                        }
                        else if (property.PropertyType.IsEnum)
                        {
                            if (attribute.Type != null)
                            {
                                object val = reader[attribute.ColumnName];
                                if (val != DBNull.Value)
                                {
                                    property.SetValue(obj, Enum.Parse(attribute.Type, val.ToString()));
                                }
                            }
                            else
                            {
                                property.SetValue(obj, Enum.ToObject(property.PropertyType, reader[attribute.ColumnName]));
                            }
                        }
                        else if (property.PropertyType == typeof(Guid?))
                        {
                            property.SetValue(
                                obj, Convert.ChangeType(reader[attribute.ColumnName], typeof(Guid)), null);
                        }
                        else if (property.PropertyType == typeof(DateTime?))
                        {
                            property.SetValue(
                                obj, Convert.ChangeType(reader[attribute.ColumnName], typeof(DateTime)));
                        }
                        else if (property.PropertyType == typeof(double?))
                        {
                            property.SetValue(
                                obj, Convert.ChangeType(reader[attribute.ColumnName], typeof(double)), null);
                        }
                        else if (property.PropertyType == typeof(int?))
                        {
                            property.SetValue(
                                obj, Convert.ChangeType(reader[attribute.ColumnName], typeof(int)), null);
                        }
                        else
                        {
                            property.SetValue(
                                obj, Convert.ChangeType(reader[attribute.ColumnName], property.PropertyType), null);
                        }
                    }

                    // One object per mapped row; l and count then both advance, so after the loop
                    // count equals skipped rows plus mapped rows.
                    list.Add(obj);
                }

                ++l;
                ++count;
            }
        }

        // When paging stops early, total is the number of rows consumed up to that point, not the
        // size of the whole result.
        total = count;
        return list;
    }

    /// <summary>
    /// Name-keyed twin of LoadList&lt;T&gt; for callers that know the type only as a string; this
    /// overload discards total.
    /// </summary>
    public static IList<object> LoadList(Access access, string typeName)
    {
        int o;
        return LoadList(access, typeName, false, -1, -1, out o);
    }

    public static IList<object> LoadList(
        Access access, string typeName, bool restrictSize, int startIndex, int size, out int total)
    {
        List<object> list = new List<object>();

        int count = 0;
        int l = 0;

        using (IDataReader reader = access.Connection.ADOReader)
        {
            while (reader.Read())
            {
                if (restrictSize && count < startIndex)
                {
                    ++count;
                    continue;
                }

                if (restrictSize && l >= size)
                {
                    break;
                }

                // Only the exact names Guid, Int, Long, String and DateTime read column 0; any
                // other name, Int32 or Double included, is looked up in TypeInfoCollection as a
                // mapped class.
                if ("Guid" == typeName)
                {
                    if (reader.FieldCount == 0 || reader[0] == DBNull.Value)
                    {
                        list.Add(Guid.Empty);
                    }
                    else
                    {
                        list.Add((Guid)reader[0]);
                    }
                }
                else if ("Int" == typeName)
                {
                    if (reader.FieldCount == 0 || reader[0] == DBNull.Value)
                    {
                        // A NULL here becomes -1 (and -1L for Long), so in this overload -1 stands
                        // for a missing number, not 0.
                        list.Add(-1);
                    }
                    else
                    {
                        list.Add((int)reader[0]);
                    }
                }
                else if ("Long" == typeName)
                {
                    if (reader.FieldCount == 0 || reader[0] == DBNull.Value)
                    {
                        list.Add(-1L);
                    }
                    else
                    {
                        list.Add((long)reader[0]);
                    }
                }
                else if ("String" == typeName)
                {
                    if (reader.FieldCount == 0 || reader[0] == DBNull.Value)
                    {
                        list.Add(null);
                    }
                    else
                    {
                        list.Add(reader[0]);
                    }
                }
                else if ("DateTime" == typeName)
                {
                    if (reader.FieldCount == 0 || reader[0] == DBNull.Value)
                    {
                        list.Add(DateTime.MinValue);
                    }
                    else
                    {
                        list.Add((DateTime)reader[0]);
                    }
                }
                else
                {
                    // The Type comes from TypeInfo and the instance is created from it, so the
                    // result is typed only as object.
                    TypeInfo info = TypeInfoCollection.GetInfo(typeName);
                    Type type = info.Type;
                    IList<FieldInfo> fields = Helper.GetFields(type);

                    object obj = Activator.CreateInstance(type);

                    foreach (FieldInfo field in fields)
                    {
                        FieldAttribute attribute = info[field.Name];
                        if (attribute == null)
                        {
                            continue;
                        }

                        if (reader[attribute.ColumnName] == DBNull.Value)
                        {
                            if (field.FieldType == typeof(Guid))
                            {
                                field.SetValue(obj, Guid.Empty);
                            }
                            else if (field.FieldType == typeof(int))
                            {
                                field.SetValue(obj, -1);
                            }
                            else if (field.FieldType == typeof(long))
                            {
                                field.SetValue(obj, -1);
                            }
                            else if (field.FieldType == typeof(string))
                            {
                                field.SetValue(obj, null);
                            }
                            else if (field.FieldType == typeof(DateTime))
                            {
                                field.SetValue(obj, DateTime.MinValue);
                            }
                            else
                            {
                                field.SetValue(obj, null);
                            }
                        }
                        else if (field.FieldType.IsEnum)
                        {
                            if (attribute.Type != null)
                            {
                                object val = reader[attribute.ColumnName];
                                if (val != DBNull.Value)
                                {
                                    field.SetValue(obj, Enum.Parse(attribute.Type, val.ToString()));
                                }
                            }
                            else
                            {
                                field.SetValue(obj, Enum.ToObject(field.FieldType, reader[attribute.ColumnName]));
                            }
                        }
                        else if (field.FieldType == typeof(Guid?))
                        {
                            field.SetValue(obj, Convert.ChangeType(reader[attribute.ColumnName], typeof(Guid)));
                        }
                        else if (field.FieldType == typeof(DateTime?))
                        {
                            field.SetValue(obj, Convert.ChangeType(reader[attribute.ColumnName], typeof(DateTime)));
                        }
                        else if (field.FieldType == typeof(double?))
                        {
                            field.SetValue(obj, Convert.ChangeType(reader[attribute.ColumnName], typeof(double)));
                        }
                        else
                        {
                            field.SetValue(obj, Convert.ChangeType(reader[attribute.ColumnName], field.FieldType));
                        }
                    }

                    foreach (PropertyInfo property in Helper.GetProperties(type))
                    {
                        FieldAttribute attribute = info[property.Name];
                        if (attribute == null)
                        {
                            continue;
                        }

                        // Properties whose column is absent from the result set are skipped, so a
                        // query may select just some mapped columns; the test uses ==, so names
                        // must match case exactly. The field pass above has no such test.
                        bool exists = false;
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            if (reader.GetName(i) == attribute.ColumnName)
                            {
                                exists = true;
                                break;
                            }
                        }

                        if (!exists)
                        {
                           continue;
                        }

                        if (reader[attribute.ColumnName] == DBNull.Value)
                        {
                            if (property.PropertyType == typeof(Guid))
                            {
                                property.SetValue(obj, Guid.Empty, null);
                            }
                            else if (property.PropertyType == typeof(int))
                            {
                                property.SetValue(obj, -1, null);
                            }
                            else if (property.PropertyType == typeof(long))
                            {
                                property.SetValue(obj, -1, null);
                            }
                            else if (property.PropertyType == typeof(string))
                            {
                                property.SetValue(obj, null, null);
                            }
                            else if (property.PropertyType == typeof(DateTime))
                            {
                                property.SetValue(obj, DateTime.MinValue, null);
                            }
                            else
                            {
                                property.SetValue(obj, null, null);
                            }
                        }
                        else if (property.PropertyType.IsEnum)
                        {
                            if (attribute.Type != null)
                            {
                                object val = reader[attribute.ColumnName];
                                if (val != DBNull.Value)
                                {
                                    property.SetValue(obj, Enum.Parse(attribute.Type, val.ToString()));
                                }
                            }
                            else
                            {
                                property.SetValue(obj, Enum.ToObject(property.PropertyType, reader[attribute.ColumnName]));
                            }
                        }
                        else if (property.PropertyType == typeof(Guid?))
                        {
                            property.SetValue(
                                obj, Convert.ChangeType(reader[attribute.ColumnName], typeof(Guid)), null);
                        }
                        else if (property.PropertyType == typeof(DateTime?))
                        {
                            property.SetValue(
                                obj, Convert.ChangeType(reader[attribute.ColumnName], typeof(DateTime)));
                        }
                        else if (property.PropertyType == typeof(double?))
                        {
                            property.SetValue(
                                obj, Convert.ChangeType(reader[attribute.ColumnName], typeof(double)));
                        }
                        else
                        {
                            property.SetValue(
                                obj, Convert.ChangeType(reader[attribute.ColumnName], property.PropertyType), null);
                        }
                    }

                    list.Add(obj);
                }

                ++l;
                ++count;
            }
        }

        total = count;
        return list;
    }

    /// <summary>
    /// Maps the whole result through LoadList&lt;T&gt; and returns the first item, or default(T)
    /// when no rows came back; any later rows are mapped and dropped.
    /// </summary>
    public static T LoadListOne<T>(Access access)
    {
        IList<T> list = LoadList<T>(access);
        if (list == null || list.Count == 0)
        {
            return default(T);
        }

        return list[0];
    }

    /// <summary>
    /// Same as LoadListOne&lt;T&gt; by type name; returns null when no rows came back.
    /// </summary>
    public static object LoadListOne(Access access, string typeName)
    {
        IList<object> list = LoadList(access, typeName);
        if (list == null || list.Count == 0)
        {
            return null;
        }

        return list[0];
    }

    /// <summary>
    /// Reads one row by id: query text is looked up or built under DboLockObject, the id is bound
    /// by BuildLoadParams, and LoadListOne&lt;T&gt; maps the result, giving default(T) when no row
    /// matches.
    /// </summary>
    public static T Load<T>(Access access, Guid id)
    {
        string query;
        string typeName = typeof(T).Name;

        using (TimedLock.Lock(DboLockObject, LockTimeout))
        {
            if (!LoadQueries.TryGetValue(typeName, out query))
            {
                query = QueryBuilder.BuildLoadQuery(typeName);
                LoadQueries.Add(typeName, query);
            }
        }

        // The query runs after the lock is released, so only the cache access is serialised, not
        // the database call.
        Parameters parameters = QueryBuilder.BuildLoadParams(id, typeName);
        access.Query(query, parameters, 30);

        return LoadListOne<T>(access);
    }

    /// <summary>
    /// Same steps as Load&lt;T&gt; keyed by typeName; a found row is cast to IObjectBase, so the
    /// mapped type has to implement it.
    /// </summary>
    public static IObjectBase Load(Access access, string typeName, Guid id)
    {
        string query;

        using (TimedLock.Lock(DboLockObject, LockTimeout))
        {
            if (!LoadQueries.TryGetValue(typeName, out query))
            {
                query = QueryBuilder.BuildLoadQuery(typeName);
                LoadQueries.Add(typeName, query);
            }
        }

        Parameters parameters = QueryBuilder.BuildLoadParams(id, typeName);
        access.Query(query, parameters, 30);

        return (IObjectBase)LoadListOne(access, typeName);
    }

    public static Guid Insert<T>(Access access, T obj) where T : class, IObjectBase
    {
        string typeName = typeof(T).Name;

        // Any Id, Version, Timestamp and IsRemoved set by the caller are overwritten, so the
        // returned Id is always a fresh Guid and Version starts at 1.
        obj.Id = Guid.NewGuid();
        obj.Version = 1;
        obj.Timestamp = DateTimeProvider.UtcNowTrimed;
        obj.IsRemoved = false;

        string query;

        // The cache key is typeof(T).Name while the query is built from obj.GetType(); if obj is a
        // subclass of T, the first call decides which type's query is stored under that name.
        using (TimedLock.Lock(InsertLockObject, LockTimeout))
        {
            if (!InsertQueries.TryGetValue(typeName, out query))
            {
                query = QueryBuilder.BuildInsertQuery(obj.GetType());
                InsertQueries.Add(typeName, query);
            }
        }

        Parameters parameters = QueryBuilder.BuildInsertParams(obj);

        access.Insert(query, parameters);

        return obj.Id;
    }

    /// <summary>
    /// Upserts the object as it stands: unlike Insert and Update, its Id, Version and Timestamp are
    /// written unchanged, and the Load call decides between update and insert as a separate
    /// database call.
    /// </summary>
    public static void Replicate<T>(Access access, T obj) where T : class, IObjectBase
    {
        string typeName = typeof(T).Name;

        if (Load<T>(access, obj.Id) != null)
        {
            string query;

            using (TimedLock.Lock(UpdateLockObject, LockTimeout))
            {
                if (!UpdateQueries.TryGetValue(typeName, out query))
                {
                    query = QueryBuilder.BuildUpdateQuery(obj.GetType());
                    UpdateQueries.Add(typeName, query);
                }
            }

            Parameters parameters = QueryBuilder.BuildUpdateParams(obj);
            access.Update(query, parameters);
        }
        else
        {
            string query;

            using (TimedLock.Lock(InsertLockObject, LockTimeout))
            {
                if (!InsertQueries.TryGetValue(typeName, out query))
                {
                    query = QueryBuilder.BuildInsertQuery(obj.GetType());
                    InsertQueries.Add(typeName, query);
                }
            }

            Parameters parameters = QueryBuilder.BuildInsertParams(obj);

            access.Insert(query, parameters);
        }
    }

    public static void Update<T>(Access access, T obj) where T : class, IObjectBase
    {
        // A row for obj.Id must exist and its Version must equal the caller's. Example: stored
        // Version 3, caller holds 3, so the row is written as 4; another caller still holding 3
        // then finds 4 and gets DatabaseException with SI09424_C.
        T savedObj = Load<T>(access, obj.Id);
        if (savedObj.Version != obj.Version)
        {
            throw new DatabaseException(ErrorCode.SI09424_C);
        }

        // The increment and new Timestamp are applied to the caller's own object before the write,
        // so obj carries them even if access.Update then throws.
        ++obj.Version;
        obj.Timestamp = DateTimeProvider.UtcNowTrimed;
        // The cache key here is the runtime type name, whereas Insert<T> uses typeof(T).Name.
        string typeName = obj.GetType().Name;

        string query;

        using (TimedLock.Lock(UpdateLockObject, LockTimeout))
        {
            if (!UpdateQueries.TryGetValue(typeName, out query))
            {
                query = QueryBuilder.BuildUpdateQuery(obj.GetType());
                UpdateQueries.Add(typeName, query);
            }
        }

        Parameters parameters = QueryBuilder.BuildUpdateParams(obj);

        access.Update(query, parameters);
    }

    public static void Delete<T>(Access access, T obj) where T : class, IObjectBase
    {
        if (obj == null)
        {
            return;
        }

        // A null object, a missing row or a row already marked removed all return without error,
        // so repeating a delete does nothing.
        T savedObj = Load<T>(access, obj.Id);
        if (savedObj == null || savedObj.IsRemoved)
        {
            return;
        }

        // Both Version and Timestamp must match the caller's copy, a stricter test than Update<T>,
        // which compares Version only.
        if (savedObj.Version != obj.Version || savedObj.Timestamp != obj.Timestamp)
        {
            throw new DatabaseException(ErrorCode.SI09424_C);
        }

        // The flag is set on the freshly loaded copy, not on obj, so the caller's object keeps
        // IsRemoved false and its old Version afterwards.
        savedObj.IsRemoved = true;

        IEntityBase entity = savedObj as IEntityBase;
        if (entity != null)
        {
            // ModifiedBy is read as a Guid from ContextHeader under the WebHeaderKeyConstants key,
            // and ModifiedOn uses the same trimmed UTC clock as the Timestamp stamp.
            entity.ModifiedOn = DateTimeProvider.UtcNowTrimed;
            entity.ModifiedBy = ContextHeader.GetHeader<Guid>(WebHeaderKeyConstants.write_d6aab370c21e439c9ed41a9cf1eac262);
        }

        // Update<T> reloads the row and compares Version again before incrementing it, so a write
        // by someone else between the two loads makes this call throw.
        Update(access, savedObj);
    }

    /// <summary>
    /// Id-only delete: no Version or Timestamp check, and a row already marked removed is marked
    /// and written again, which still raises its Version.
    /// </summary>
    public static void Delete<T>(Access access, Guid id) where T : class, IObjectBase
    {
        T savedObj = Load<T>(access, id);
        if (savedObj == null)
        {
            return;
        }

        savedObj.IsRemoved = true;

        IEntityBase entity = savedObj as IEntityBase;
        if (entity != null)
        {
            entity.ModifiedOn = DateTimeProvider.UtcNowTrimed;
            entity.ModifiedBy = ContextHeader.GetHeader<Guid>(WebHeaderKeyConstants.write_d6aab370c21e439c9ed41a9cf1eac262);
        }

        Update(access, savedObj);
    }

    /// <summary>
    /// Returns headers of rows for typeName selected by the from value: the cached query is bound
    /// with from by BuildLoadAllParams, run with 120 instead of the 30 used by Load, and mapped to
    /// ObjectSyncHeader through LoadList&lt;T&gt;.
    /// </summary>
    public static IList<ObjectSyncHeader> LoadAllSync(Access access, string typeName, DateTime from)
    {
        string query;

        using (TimedLock.Lock(LoadAllLockObject, LockTimeout))
        {
            if (!LoadAllQueries.TryGetValue(typeName, out query))
            {
                query = QueryBuilder.BuildLoadAllQuery(typeName);
                LoadAllQueries.Add(typeName, query);
            }
        }

        Parameters parameters = QueryBuilder.BuildLoadAllParams(from);

        access.Query(query, parameters, 120);
        return LoadList<ObjectSyncHeader>(access);
    }

    /// <summary>
    /// Alias of Load by type name, so sync callers share the same cached query and get null when no
    /// row exists.
    /// </summary>
    public static IObjectBase LoadSync(Access access, string typeName, Guid id)
    {
        return Load(access, typeName, id);
    }

    public static Guid InsertSync(Access access, string tableName, IObjectBase obj)
    {
        // Single-object form of the list overload; Guid.Empty is returned only if that call yields
        // no ids.
        IList<Guid> result = InsertSync(access, tableName, new List<IObjectBase>() { obj });
        return result == null || result.Count == 0 ? Guid.Empty : result[0];
    }

    /// <summary>
    /// Stores objects with their own Id, Version and Timestamp; each object gets its own
    /// RepeatableRead transaction, an existing row is overwritten by the private Update with no
    /// version check, and a new row is inserted.
    /// </summary>
    public static IList<Guid> InsertSync(Access access, string tableName, IList<IObjectBase> list)
    {
        if (list.Count == 0)
        {
            return new List<Guid>();
        }

        string query;

        using (TimedLock.Lock(InsertLockObject, LockTimeout))
        {
            if (!InsertQueries.TryGetValue(tableName, out query))
            {
                // The query is built from the first item's type and cached under tableName, so
                // every item in the list is written with that type's insert query.
                query = QueryBuilder.BuildInsertQuery(list[0].GetType());
                InsertQueries.Add(tableName, query);
            }
        }

        Exception saveException = null;
        List<Guid> ids = new List<Guid>();
        // A failing item is rolled back and the loop goes on. Example with three objects where the
        // second fails: the first and third stay committed, the second's exception is thrown after
        // the loop, and the ids list is not returned.
        foreach (IObjectBase orgObj in list)
        {
            try
            {
                access.BeginTransaction(IsolationLevel.RepeatableRead);

                // For an existing row the private Update sets IndexUpdate to UpdateByCSharp, so
                // the IngoreTrigger value below applies only to new rows.
                if (Load(access, tableName, orgObj.Id) != null)
                {
                    Update(access, tableName, orgObj);
                    ids.Add(orgObj.Id);
                    access.CommitTransaction();
                    continue;
                }
                
                // The IndexUpdate value is set on the object before the insert parameters are
                // built from it.
                IIndexItem indexEntity = orgObj as IIndexItem;
                if (indexEntity != null)
                {
                    indexEntity.IndexUpdate = DBIndexUpdateMethod.IngoreTrigger;
                }

                // For IIndex objects, _index is set to 0 for rows with this Id before the insert,
                // inside the same transaction.
                if (orgObj is IIndex)
                {
                    string q = "UPDATE " + tableName + " SET _index=0 WHERE Id='" + orgObj.Id + "'";
                    access.ExecuteCommand(q);
                }

                Parameters parameters = QueryBuilder.BuildInsertParams(orgObj);

                access.Insert(query, parameters);
                ids.Add(orgObj.Id);

                access.CommitTransaction();
            }
            catch (Exception saveEx)
            {
                access.RollbackTransaction();
                saveException = saveEx;
            }
        }

        // Only the last failure reaches the caller; earlier failures are dropped, though their
        // rollbacks have already run.
        if (saveException != null)
        {
            throw saveException;
        }
        return ids;
    }

    public static void UpdateSync(Access access, string tableName, IObjectBase obj, ObjectSyncHeader oldHeader)
    {
        // Wraps one object and its header in a one-item list for the list overload.
        UpdateSync(
            access,
            tableName,
            new List<Tuple<IObjectBase, ObjectSyncHeader>>() { new Tuple<IObjectBase, ObjectSyncHeader>(obj, oldHeader) });
    }

    /// <summary>
    /// Writes changes one by one: oldHeader is what the sender last saw, and an item is refused
    /// unless the stored Version, Timestamp and IsRemoved all equal it. Unlike InsertSync no
    /// transaction is opened, and the object is written with its own Version and Timestamp, not
    /// incremented ones.
    /// </summary>
    public static void UpdateSync(Access access, string tableName, IList<Tuple<IObjectBase, ObjectSyncHeader>> list)
    {
        if (list.Count == 0)
        {
            return;
        }

        string query;

        using (TimedLock.Lock(UpdateLockObject, LockTimeout))
        {
            if (!UpdateQueries.TryGetValue(tableName, out query))
            {
                // Built from tableName through the string overload of BuildUpdateQuery, while
                // Update<T> builds from a Type; both share UpdateQueries, keyed by table name and
                // type name respectively.
                query = QueryBuilder.BuildUpdateQuery(tableName);
                UpdateQueries.Add(tableName, query);
            }
        }

        Exception saveException = null;
        foreach (Tuple<IObjectBase, ObjectSyncHeader> tuple in list)
        {
            try
            {
                IObjectBase obj = tuple.Item1;
                ObjectSyncHeader oldHeader = tuple.Item2;

                // An Id mismatch raises SI09425_C and a stale header raises SI09424_C; both are
                // caught below, so the rest of the list is still processed.
                if (obj.Id != oldHeader.Id)
                {
                    throw new DatabaseException(ErrorCode.SI09425_C);
                }

                // A row for the header's Id must already exist, since the comparison reads the
                // stored copy's fields.
                IObjectBase savedObj = Load(access, tableName, oldHeader.Id);
                if (savedObj.Version != oldHeader.Version
                    || savedObj.Timestamp != oldHeader.Timestamp
                    || savedObj.IsRemoved != oldHeader.IsRemoved)
                {
                    throw new DatabaseException(ErrorCode.SI09424_C);
                }

                IIndexItem indexEntity = obj as IIndexItem;
                if (indexEntity != null)
                {
                    // Each sync path sets its own DBIndexUpdateMethod value: UpdateByCSharp here
                    // and in the private Update, DeleteByCSharp in DeleteSync, and IngoreTrigger
                    // for new rows in InsertSync.
                    indexEntity.IndexUpdate = DBIndexUpdateMethod.UpdateByCSharp;
                }

                if (obj is IIndex)
                {
                    string q = "UPDATE " + tableName + " SET _index=0 WHERE Id='" + obj.Id + "'";
                    access.ExecuteCommand(q);
                }

                Parameters parameters = QueryBuilder.BuildUpdateParams(obj);
                access.Update(query, parameters);
            }
            catch (Exception ex)
            {
                // The failure is recorded and the loop continues, so items before and after a
                // failed one are still written and only the last exception is thrown.
                saveException = ex;
            }
        }

        if (saveException != null)
        {
            throw saveException;
        }
    }

    /// <summary>
    /// Overwrite used by InsertSync for rows that already exist: no Id, Version or Timestamp test,
    /// and the object's own values are written as they stand.
    /// </summary>
    private static void Update(Access access, string tableName, IObjectBase obj)
    {
        string query;
        using (TimedLock.Lock(UpdateLockObject, LockTimeout))
        {
            if (!UpdateQueries.TryGetValue(tableName, out query))
            {
                query = QueryBuilder.BuildUpdateQuery(tableName);
                UpdateQueries.Add(tableName, query);
            }
        }

        IIndexItem indexEntity = obj as IIndexItem;
        if (indexEntity != null)
        {
            indexEntity.IndexUpdate = DBIndexUpdateMethod.UpdateByCSharp;
        }

        if (obj is IIndex)
        {
            string q = "UPDATE " + tableName + " SET _index=0 WHERE Id='" + obj.Id + "'";
            access.ExecuteCommand(q);
        }

        Parameters parameters = QueryBuilder.BuildUpdateParams(obj);
        access.Update(query, parameters);
    }

    public static void DeleteSync(Access access, string tableName, IObjectBase newHeader, IObjectBase oldHeader)
    {
        // Wraps one header pair in a one-item list for the list overload.
        DeleteSync(
            access,
            tableName,
            new List<Tuple<IObjectBase, IObjectBase>>() { new Tuple<IObjectBase, IObjectBase>(newHeader, oldHeader) });
    }

    /// <summary>
    /// Checks each oldHeader against the stored row, then applies newHeader: tables with an
    /// IsRemoved field get a soft delete through the cached update query, others lose the row
    /// through the permanent delete query.
    /// </summary>
    public static void DeleteSync(Access access, string tableName, IList<Tuple<IObjectBase, IObjectBase>> list)
    {
        if (list.Count == 0)
        {
            return;
        }

        // The soft-or-permanent choice is made once per call from tableName, so every item in the
        // list is handled the same way.
        bool hasIsRemovedField = QueryBuilder.HasIsRemovedField(tableName);

        string query;

        if (hasIsRemovedField)
        {
            using (TimedLock.Lock(UpdateLockObject, LockTimeout))
            {
                if (!UpdateQueries.TryGetValue(tableName, out query))
                {
                    query = QueryBuilder.BuildUpdateQuery(tableName);
                    UpdateQueries.Add(tableName, query);
                }
            }
        }
        else
        {
            using (TimedLock.Lock(DeleteLockObject, LockTimeout))
            {
                if (!PermanentDeleteQueries.TryGetValue(tableName, out query))
                {
                    query = QueryBuilder.BuildPermanentDeleteQuery(tableName);
                    PermanentDeleteQueries.Add(tableName, query);
                }
            }
        }

        Exception saveException = null;
        foreach (Tuple<IObjectBase, IObjectBase> tuple in list)
        {
            try
            {
                IObjectBase newHeader = tuple.Item1;
                IObjectBase oldHeader = tuple.Item2;

                if (newHeader.Id != oldHeader.Id)
                {
                    throw new DatabaseException(ErrorCode.SI09425_C);
                }

                IObjectBase savedObj = Load(access, tableName, oldHeader.Id);
                if (savedObj.Version != oldHeader.Version
                    || savedObj.Timestamp != oldHeader.Timestamp
                    || savedObj.IsRemoved != oldHeader.IsRemoved)
                {
                    throw new DatabaseException(ErrorCode.SI09424_C);
                }

                // The new header's Version, Timestamp and IsRemoved are copied onto the stored
                // copy, so a soft delete writes the sender's values; a permanent delete uses only
                // the Id.
                savedObj.Version = newHeader.Version;
                savedObj.Timestamp = newHeader.Timestamp;
                savedObj.IsRemoved = newHeader.IsRemoved;

                IIndexItem indexEntity = savedObj as IIndexItem;
                if (indexEntity != null)
                {
                    indexEntity.IndexUpdate = DBIndexUpdateMethod.DeleteByCSharp;
                }

                if (savedObj is IIndex)
                {
                    string q = "UPDATE " + tableName + " SET _index=0 WHERE Id='" + savedObj.Id + "'";
                    access.ExecuteCommand(q);
                }

                // Both kinds of query run through access.Update; only the parameter set differs.
                Parameters parameters = hasIsRemovedField
                           ? QueryBuilder.BuildUpdateParams(savedObj)
                           : QueryBuilder.BuildPermanentDeleteParams(tableName, savedObj.Id);

                access.Update(query, parameters);
            }
            catch (Exception ex)
            {
                // As in UpdateSync, failures are collected and only the last one is rethrown after
                // every item has been tried.
                saveException = ex;
            }
        }

        if (saveException != null)
        {
            throw saveException;
        }
    }

    #endregion Public Methods
}
}
