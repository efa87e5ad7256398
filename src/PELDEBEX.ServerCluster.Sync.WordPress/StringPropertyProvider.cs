/*
 * Passes text straight into a string property; writing uses the inherited GetValueAsString.
 */
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class StringPropertyProvider : BasePropertyProvider
    {
        public StringPropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo)
        { }

        protected override object GetValueConverted(string value)
        {
            return value;
        }
    }
}
