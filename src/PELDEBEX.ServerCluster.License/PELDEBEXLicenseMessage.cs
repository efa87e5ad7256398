/*
 * Holds the licence check's constant strings: the product name, the licence file's name, the names
 * of the two JSON lists of machine information and MAC addresses, and the log messages.
 */
namespace PELDEBEX.ServerCluster.License
{
    /// <summary>
    /// The licence's file names, product name and log messages.
    /// </summary>
    public static class PELDEBEXLicenseMessage
    {
        public const string ANA_VANTAGE = "PELDEBEX";
        public const string LICENSE_FILE_NAME = "License.xml";
        public const string MAC_ADDRESSES_JSON = "MacAddresses.json";
        public const string MACHINE_INFOS_JSON = "MachineInfos.json";

        public const string UNABLE_LOAD_LICENSE_FILE = "Unable to load the licence file; the program stops.";
        public const string LOADED_LICENSE_FILE = "Licence file loaded.";
        /// <summary>
        /// Signature and product each have a failure and a success message, while activation and
        /// expiry have only a failure message.
        /// </summary>
        public const string SIGNATURE_INVALID = "The licence file's signature is invalid.";
        public const string VALID_SIGNATURE = "The licence file's signature is valid.";
        public const string INVALID_PRODUCT = "The licence file is for another product.";
        public const string VALID_PRODUCT = "The licence file is for this product.";
        public const string ACTIVATED_FOR_OTHER_MACHINE = "The licence file was activated for another machine.";
        public const string EXPIRATED = "The licence has expired.";
    }
}
