/*
 * Reads and writes a list of longs as comma-separated, single-quoted text such as "'10', '20'".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class LongListPropertyProvider : BasePropertyProvider
    {
        public LongListPropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo) { }

        protected override object GetValueConverted(string value)
        {
            // Spaces are trimmed before quotes, so " '20'" gives 20; an empty string yields one
            // empty piece and long.Parse throws.
            IEnumerable<long> longs = value.Split(',').Select(x => long.Parse(x.Trim().Trim('\'')));
            return longs.ToList();
        }

        protected override string GetValueAsString(object obj)
        {
            var list = (IList<long>)m_propertyInfo.GetValue(obj);
            var strList = list.Select(x => string.Format("'{0}'", x));
            return string.Join(", ", strList);
        }
    }
}
