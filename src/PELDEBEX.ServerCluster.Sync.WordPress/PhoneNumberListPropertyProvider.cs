/*
 * Converts a phone number list to and from "(area) number" text, reading and writing only one
 * number.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class PhoneNumberListPropertyProvider : BasePropertyProvider
    {
        public PhoneNumberListPropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo) { }

        protected override object GetValueConverted(string value)
        {
            // "(555) 123-4567" gives Area "555" and Number "1234567"; without ")" Area is null and
            // Number is the whole text without dashes.
            var wordpressPhoneNumber = new WordPressPhoneNumber()
                                      {
                                          Area = value.Contains(")") ? value.Split(')').First().Trim('(') :null,
                                          Number = value.Split(')').Last().Replace("-", "").Trim()
                                      };

            return new List<WordPressPhoneNumber>(){wordpressPhoneNumber};
        }

        protected override string GetValueAsString(object obj)
        {
            var collection = (IList<WordPressPhoneNumber>)m_propertyInfo.GetValue(obj);
            if (collection == null) { return null; }

            // Only the first entry is written, and Number needs at least three characters or
            // Substring throws; an empty list gives null.
            return collection.Select(x => "(" + x.Area + ") " + x.Number.Substring(0,3) + "-" + x.Number.Substring(3)).FirstOrDefault();
        }
    }
}
