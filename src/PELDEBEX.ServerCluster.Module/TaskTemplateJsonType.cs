/*
 * Stores a value of type T as its JSON text in one string column, as an NHibernate custom type.
 * Reads turn the column text back into T, and writes turn the value into JSON. Equality, hashing
 * and copying all go through the same JSON text, so change tracking compares values by their JSON
 * content.
 */
using System;
using System.Data;
using System.Data.Common;
using NHibernate;
using NHibernate.Engine;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A member kept as its JSON text in one string column, as the task template's [Field] string
    /// columns (Status, Assignees, PopupReminder, ...) hold them.
    /// </summary>
    public class TaskTemplateJsonType<T> : IUserType
    {
        public SqlType[] SqlTypes => new[] { new StringClobSqlType() };

        public Type ReturnedType => typeof(T);

        public bool IsMutable => true;

        /// <summary>
        /// Both null count as equal. One null and the other not is unequal. Otherwise the JSON
        /// strings must match exactly.
        /// </summary>
        public new bool Equals(object x, object y) => ReferenceEquals(x, y) || x != null && y != null && x.ToJson() == y.ToJson();

        public int GetHashCode(object x) => x == null ? 0 : x.ToJson().GetHashCode();

        public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
        {
            var json = (string)NHibernateUtil.StringClob.NullSafeGet(rs, names[0], session);
            // A NULL column gives default(T), which is null for reference types.
            return json == null ? default(T) : json.FromJson<T>();
        }

        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            NHibernateUtil.StringClob.NullSafeSet(cmd, value?.ToJson(), index, session);
        }

        /// <summary>
        /// The copy is made by turning the value into JSON and back. Caching and merging reuse this
        /// copy, and a null stays null.
        /// </summary>
        public object DeepCopy(object value) => value == null ? null : (object)value.ToJson().FromJson<T>();

        public object Replace(object original, object target, object owner) => DeepCopy(original);

        public object Assemble(object cached, object owner) => DeepCopy(cached);

        public object Disassemble(object value) => DeepCopy(value);
    }
}
