using System;
using System.Data;
using System.Data.Common;
using NHibernate.Engine;
using NHibernate.SqlTypes;
using NHibernate.Type;
using PELDEBEX.Utils.Common;
using NHibernate;
using NHibernate.UserTypes;

namespace PELDEBEX.Utils.Data
{
  /// <summary>
  /// Maps an object of type T to a single text (CLOB) column by storing it as XML, for use as a
  /// custom NHibernate property type. Writes serialize with ToXml and bind through NHibernate's
  /// StringClob type, and reads parse the column with FromXml. Equality, hashing, copying and
  /// second-level cache assembly all work on the XML string, so values that serialize alike are
  /// treated as unchanged.
  /// </summary>
  public class XmlSerializableType<T> : MutableType
  {
    private readonly string _name = typeof(T).FullName;
    /// <summary>
    /// Reused both to bind the XML string as a parameter and to compare and hash the XML strings.
    /// </summary>
    private readonly StringClobType _underlyingType = NHibernateUtil.StringClob;

    public XmlSerializableType()
      : base(new StringClobSqlType())
    {
    }

    public override void Set(DbCommand cmd, object value, int index, ISessionImplementor session)
    {
      _underlyingType.Set(cmd, value.ToXml(), index, session);
    }

    public override object Get(DbDataReader rs, string name, ISessionImplementor session)
    {
      return Get(rs, rs.GetOrdinal(name), session);
    }

    public override object Get(DbDataReader rs, int index, ISessionImplementor session)
    {
      // A NULL column becomes a null property instead of being handed to the XML parser.
      var obj = rs[index];

      if (obj == DBNull.Value || obj == null)
      {
        return null;
      }

      return ((string)rs[index]).FromXml<T>();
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

      // objects are equal by ToXml() field comparison.
      return x.Equals(y) || _underlyingType.IsEqual(x.ToXml(), y.ToXml());
    }

    public override int GetHashCode(object x)
    {
      // Hashing the XML keeps the hash consistent with IsEqual.
      return _underlyingType.GetHashCode(x.ToXml());
    }

    public override string ToString(object value)
    {
      return value.ToXml();
    }

    public override object FromStringValue(string value)
    {
      return value.FromXml<T>();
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
      // The round trip through XML produces an independent copy, so NHibernate's snapshot is not
      // changed when the live object is mutated.
      return value.ToXml().FromXml<T>();
    }

    public override object Assemble(object cached, ISessionImplementor session, object owner)
    {
      return ((string)cached).FromXml<T>();
    }

    public override object Disassemble(object value, ISessionImplementor session, object owner)
    {
      // The second-level cache keeps the XML string, which Assemble parses back into a T.
      return value.ToXml();
    }
  }
}
