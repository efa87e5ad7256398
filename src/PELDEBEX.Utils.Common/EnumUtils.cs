/*
 * Converts between strings and enum values, and reads ComponentModel attributes from enum members
 * by reflecting on the field named by the value's ToString. Parse throws on an unknown name, while
 * TryParse returns false instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PELDEBEX.Utils.Common
{
    public static class EnumUtils
    {
        public static T Parse<T>(string enumString, bool ignoreCase = true)
        {
            return (T) Enum.Parse(typeof(T), enumString, ignoreCase);
        }

        public static bool TryParse<T>(string enumString, out T result, bool ignoreCase = true) where T : struct
        {
            return Enum.TryParse(enumString, ignoreCase, out result);
        }

        /// <summary>
        /// Returns the member's DescriptionAttribute text, or the member name when it has no such
        /// attribute.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length == 0 ? value.ToString() : attributes[0].Description;
        }

        /// <summary>
        /// Same lookup as GetDescription, but for CategoryAttribute, falling back to the member
        /// name.
        /// </summary>
        public static string GetCategory(Enum value)
        {
            CategoryAttribute[] attributes = (CategoryAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CategoryAttribute), false);
            return attributes.Length == 0 ? value.ToString() : attributes[0].Category;
        }

        /// <summary>
        /// Copies Enum.GetValues into a new list, in the order it returns them.
        /// </summary>
        public static IList<T> GetAllFromEnumType<T>()
        {
            IList<T> innerDataSource = new List<T>();
            foreach (T name in Enum.GetValues(typeof(T)))
            {
                innerDataSource.Add(name);
            }

            return innerDataSource;
        }
    }
}
