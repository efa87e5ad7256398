/*
 * Turns a province into the form used in a postal address for a given country. When the global
 * abbreviation setting is on, the province is looked up in a per-country abbreviation table.
 * Otherwise it is looked up in a per-country table of language keys, and the localized text is
 * returned. An unknown country or province falls back to the province as given.
 */
using System.Collections.Generic;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Global;
using PELDEBEX.Library.FormLibrary;

namespace PELDEBEX.Client.Outlook.Sync
{
    using Global = PELDEBEX.Client.Global; // the desktop client's, not the Outlook agent's PELDEBEX.Client.Outlook.Global

    public class AddressService : IAddressService
    {
        public AddressService()
        {
        }

        /// <summary>
        /// A blank province gives an empty string, and a blank country returns the province
        /// unchanged. Only a hit in both the country table and that country's province table
        /// changes the result.
        /// </summary>
        public string AdjustProvince(string country, string province)
        {
            string result = string.Empty;

            if (string.IsNullOrWhiteSpace(province))
            {
                return result;
            }

            result = province;
            if (string.IsNullOrWhiteSpace(country))
            {
                return result;
            }

            if (Global.Global.PostAddressStateUseAbbreviation)
            {
                if (Constants.CountryAbbreviationProvinceDictionary.TryGetValue(country, out IDictionary<string, string> dictionary))
                {
                    if (dictionary.TryGetValue(province, out string abbreviationProvince))
                    {
                        result = abbreviationProvince;
                    }
                }
            }
            else
            {
                if (Constants.CountryProvinceDictionary.TryGetValue(country, out IDictionary<string, string> dictionary))
                {
                    if (dictionary.TryGetValue(province, out string provinceKey))
                    {
                        // The value found here is a language key, not display text, so
                        // LanguageService resolves it to the current language.
                        result = LanguageService.GetString(provinceKey);
                    }
                }
            }

            return result;
        }
    }
}
