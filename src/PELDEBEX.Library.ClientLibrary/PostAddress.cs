using System;
using System.Linq;
using System.Text.RegularExpressions;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;

namespace PELDEBEX.Library.ClientLibrary
{
    /// <summary>Reads a postal address typed as free text.</summary>
    public static class PostAddress
    {
        private static readonly Regex RegionZip = new Regex(
            @"^(?<region>.*?)\s*(?<zip>\d{3,}(-\d+)?|[A-Za-z]\d[A-Za-z] ?\d[A-Za-z]\d)$", RegexOptions.CultureInvariant);

        /// <summary>
        /// Splits the text at commas and line breaks, from the end: a known country, then "region zip", then the
        /// city; what is left are the street lines (the fourth takes any rest). Null when the text holds nothing.
        /// </summary>
        public static ServerCluster.Property.PostAddress ParsePostAddress(string text)
        {
            var parts = (text ?? "").Split(new[] { ',', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
            if (parts.Count == 0) return null;

            var address = new ServerCluster.Property.PostAddress();
            var country = Constants.CountryList.Select(LanguageService.GetString)
                .FirstOrDefault(c => string.Equals(c, parts[parts.Count - 1], StringComparison.OrdinalIgnoreCase));
            if (country != null)
            {
                address.Country = country;
                parts.RemoveAt(parts.Count - 1);
            }
            if (parts.Count > 1)
            {
                var match = RegionZip.Match(parts[parts.Count - 1]);
                if (match.Success)
                {
                    address.Region = match.Groups["region"].Value;
                    address.Zip = match.Groups["zip"].Value;
                    parts.RemoveAt(parts.Count - 1);
                }
            }
            if (parts.Count > 1)
            {
                address.City = parts[parts.Count - 1];
                parts.RemoveAt(parts.Count - 1);
            }
            address.Street1 = parts.ElementAtOrDefault(0);
            address.Street2 = parts.ElementAtOrDefault(1);
            address.Street3 = parts.ElementAtOrDefault(2);
            address.Street4 = parts.Count > 3 ? string.Join(", ", parts.Skip(3)) : null;
            return address;
        }
    }
}
