/*
 * Maps a bool property to form values where only "1" reads as true, so "0", "true" or any other
 * text is false, and writes back "1" or "0".
 */
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class BooleanPropertyProvider : BasePropertyProvider
    {
        public BooleanPropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo)
        {
        }

        protected override object GetValueConverted(string value)
        {
            return value == "1";
        }

        protected override string GetValueAsString(object obj)
        {
            return (bool)m_propertyInfo.GetValue(obj) ? "1" : "0";
        }
    }
}
