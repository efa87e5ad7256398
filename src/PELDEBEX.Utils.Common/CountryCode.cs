namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// International dialling codes, written without the leading "+", as PhoneNumberUtil matches and writes them.
    /// </summary>
    public static class CountryCode
    {
        public const string VietNam = "84";
        public const string Korea = "82";
        public const string Japan = "81";
        public const string UnitedStatesOfAmerica = "1";
        public const string Taiwan = "886";
        public const string China = "86";
        public const string Singapore = "65";
    }
}
