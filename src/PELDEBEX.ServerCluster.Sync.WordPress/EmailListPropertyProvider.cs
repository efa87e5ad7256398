/*
 * Maps a list of email addresses to a single form field. Setting replaces the whole list with a
 * new one holding only the incoming address. Reading returns the first address, or null when the
 * list is null or empty, and in that case the base GetValues emits nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class EmailListPropertyProvider : BasePropertyProvider
    {
        public EmailListPropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo)
        {
        }

        protected override object GetValueConverted(string value)
        {
            var emailAddress = new WordPressEmailAddress { Address = value };

            return new List<WordPressEmailAddress> { emailAddress };
        }

        protected override string GetValueAsString(object obj)
        {
            var emailAddresses = (IList<WordPressEmailAddress>)m_propertyInfo.GetValue(obj);
            return emailAddresses?.Select(x => x.Address).FirstOrDefault();
        }
    }
}
