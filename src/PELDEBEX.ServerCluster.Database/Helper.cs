namespace PELDEBEX.ServerCluster.Database
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Common Helper extracted from reflection class
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Get specific fields in object type. that only return Private and no Static only
        /// <remarks>
        /// the function is search in super type (parent) of the object type, it will be included.
        /// </remarks>
        /// </summary>
        /// <param name="type">
        /// The object type.
        /// </param>
        /// <returns>
        /// Return fields of type.
        /// </returns>
        public static IList<FieldInfo> GetFields(Type type)
        {
            // Stops recursion at the root type so object contributes no fields.
            if (type == typeof(object))
            {
                return new List<FieldInfo>();
            }

            // On the type itself only non-public instance fields are taken; base types below also
            // add public ones.
            FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic);

            if (type.BaseType == typeof(object))
            {
                return fields;
            }

            List<FieldInfo> result = new List<FieldInfo>();
            result.AddRange(fields);

            // Walks up the base chain until object, so fields declared in every ancestor are
            // included in order from the derived type up.
            for (Type currType = type.BaseType; currType != null && currType != typeof(object); currType = currType.BaseType)
            {
                fields = currType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                result.AddRange(fields);
            }

            if (result.Count == 0)
            {
                return new List<FieldInfo>();
            }

            return result;
        }

        public static IList<PropertyInfo> GetProperties(Type type)
        {
            if (type == typeof(object))
            {
                return new List<PropertyInfo>();
            }

            // Includes non-public instance properties; unlike GetFields, it only returns what
            // reflection reports for this type.
            return type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).ToList();
        }
    }
}
