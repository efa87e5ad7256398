/*
 * Maps an object of type T to a single text (CLOB) column by storing it as JSON, for use as a
 * custom NHibernate property type. Writes serialize the value with ToJson and pass the string to
 * NHibernate's StringClob type, and reads parse the column back with FromJson. Equality, hashing,
 * copying and second-level cache assembly all work on the JSON form, so two values that serialize
 * alike count as unchanged.
 */
using System;
using System.Data;
using System.Data.Common;
using NHibernate.Engine;
using NHibernate.SqlTypes;
using NHibernate.Type;
using PELDEBEX.Utils.Json;
using NHibernate;
using NHibernate.UserTypes;

namespace PELDEBEX.Utils.Data
{
  public class JsonSerializableType<T> : MutableType
  {
    /// <summary>
    /// Reused both to bind the JSON string as a parameter and to compare and hash the JSON strings.
    /// </summary>
    private readonly StringClobType _underlyingType = NHibernateUtil.StringClob;
    private readonly string _name = typeof(T).FullName;

    public JsonSerializableType()
      : base(new StringClobSqlType())
    {
    }

    public override void Set(DbCommand cmd, object value, int index, ISessionImplementor session)
    {
      _underlyingType.Set(cmd, value.ToJson(), index, session);
    }

    public override object Get(DbDataReader rs, string name, ISessionImplementor session)
    {
      return Get(rs, rs.GetOrdinal(name), session);
    }

    public override object Get(DbDataReader rs, int index, ISessionImplementor session)
    {
      // A NULL column becomes a null property instead of being handed to the JSON parser.
      var obj = rs[index];

      if (obj == DBNull.Value || obj == null)
      {
        return null;
      }

      return ((string)rs[index]).FromJson<T>();
    }

    public override Type ReturnedClass
    {
      get { return typeof(T); }
    }

    public override bool IsEqual(object x, object y)
    {
      if (ReferenceEquals(x, y))
        return true;

      if (x == null || y == null)
        return false;

      // objects are equal by ToJson() field comparison.
      return x.Equals(y) || _underlyingType.IsEqual(x.ToJson(), y.ToJson());
    }

    public override int GetHashCode(object x)
    {
      // Hashing the JSON keeps the hash consistent with IsEqual: values with equal JSON get equal
      // hashes.
      return _underlyingType.GetHashCode(x.ToJson());
    }

    public override string ToString(object value)
    {
      return value.ToJson();
    }

    public override object FromStringValue(string value)
    {
      return value.FromJson<T>();
    }

    public override string Name
    {
      get
      {
        return _name;
      }
    }

    public override object DeepCopyNotNull(object value)
    {
      // A serialize and parse round trip yields an independent copy, so NHibernate's snapshot is
      // not changed when the live object is mutated.
      return value.ToJson().FromJson<T>();
    }

    public override object Assemble(object cached, ISessionImplementor session, object owner)
    {
      // The cached value is the string made by Disassemble, so it is parsed back into a T.
      return ((string)cached).FromJson<T>();
    }

    public override object Disassemble(object value, ISessionImplementor session, object owner)
    {
      return value.ToJson<object>();
    }
  }
}
