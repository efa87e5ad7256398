/*
 * Reads and writes a list of ints as comma-separated, single-quoted text such as "'1', '2', '3'".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class IntegerListPropertyProvider : BasePropertyProvider
    {
        public IntegerListPropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo) { }

        protected override object GetValueConverted(string value)
        {
            // Each piece is trimmed of spaces and then of quotes, so " '2'" gives 2; an empty
            // string yields one empty piece and int.Parse throws.
            IEnumerable<int> integers = value.Split(',').Select(x => int.Parse(x.Trim().Trim('\'')));
            return integers.ToList();
        }

        protected override string GetValueAsString(object obj)
        {
            var list = (IList<int>)m_propertyInfo.GetValue(obj);
            var strList = list.Select(x => string.Format("'{0}'", x));
            return string.Join(", ", strList);
        }
    }
}
