using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.ClientLibrary
{
    /// <summary>Reads a phone number typed as free text.</summary>
    public static class PhoneNumber
    {
        /// <summary>
        /// Splits the text into country code, area code, local number and extension, a number
        /// without a country code being read in the client's current country.
        /// </summary>
        public static ServerCluster.Property.PhoneNumber ParsePhoneNumber(string text)
        {
            var (countryCode, areaCode, localNumber, extension) = PhoneNumberUtil.Parse(text, Client.Global.Global.CurrentCountryCode);
            return new ServerCluster.Property.PhoneNumber(countryCode, areaCode, localNumber, extension);
        }
    }
}
