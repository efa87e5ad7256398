using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.Library.ClientLibrary
{
    /// <summary>How the previews show a custom field's value.</summary>
    public static class CustomField
    {
        /// <summary>A list shows one item a line, a date its date, any other value its text.</summary>
        public static string GetValue(IEntityMeta meta, object value)
        {
            switch (value)
            {
                case null:
                    return string.Empty;
                case IEnumerable<string> items:
                    return string.Join(Environment.NewLine, items);
                case DateTime date:
                    return date.ToShortDateString();
                default:
                    return Convert.ToString(value);
            }
        }
    }
}
