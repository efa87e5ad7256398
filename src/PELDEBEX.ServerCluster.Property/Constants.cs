/*
 * Holds shared lookup data as static members: string constants (the ...Table fields and the nested
 * ...Constants classes), fixed arrays of street directions, street types, region codes and country
 * names, and two country dictionaries built in the static constructor. CountryList,
 * CountryDictionary and CountryCodeDictionary are linked only by exact, case-sensitive string
 * equality, so a name edited in one of them must be edited in the others. The arrays are set by
 * their field initializers before the static constructor body runs, and the dictionaries exist
 * only once that constructor has finished. Every member is static or const and shared by all
 * callers.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Property
{
  /// <summary>
  /// All members are const or static, so nothing here depends on an instance. A const member is
  /// copied into each caller at compile time, and reading one does not run the static constructor.
  /// The first access to any static field does run it.
  /// </summary>
  public class Constants
  {
    /// <summary>
    /// Each value is used verbatim by callers. Because const strings are embedded in callers at
    /// compile time, changing a value only reaches other assemblies once they are rebuilt. Renaming
    /// the C# member changes nothing at run time.
    /// </summary>
    public const string PhotosTable = "Photo";
    public const string BusinessCardsTable = "BusinessCard";
    public const string PhoneNumberTable = "PhoneNumber";
    public const string EmailAddressTable = "EmailAddress";
    public const string UserExntesionTable = "UserExtension";
    public const string ClientConfigTable = "ClientConfig";
    /// <summary>
    /// Eight compass points in clockwise order from North, so index i and (i + 4) % 8 are opposites
    /// (North at 0, South at 4). The explicit size 8 must equal the number of initializer entries
    /// or the code will not compile, so adding an entry means raising the size too.
    /// </summary>
    public static readonly string[] StreetDirection = new string[8]
    {
      "North",
      "NorthEast",
      "East",
      "SouthEast",
      "South",
      "SouthWest",
      "West",
      "NorthWest"
    };
    /// <summary>
    /// Street type words in alphabetical order, with the same fixed-size rule as StreetDirection.
    /// The array reference is readonly but its elements are not, so any caller can overwrite an
    /// entry and every other caller would see the change.
    /// </summary>
    public static readonly string[] StreetType = new string[8]
    {
      "Avenue",
      "Boulevard",
      "Circle",
      "Court",
      "Drive",
      "Expressway",
      "Lane",
      "Street"
    };
    /// <summary>
    /// Region codes of two to four upper-case letters in one flat list, not grouped by country.
    /// Both PE and PEI, and both NL and NFLD, appear as separate entries, so a membership test
    /// accepts either form. Lower-case input will not match under an ordinal comparison. The order
    /// is mostly alphabetical but PR comes before PQ, so a search that relies on sorted order, such
    /// as Array.BinarySearch, may miss entries. A linear check like Array.IndexOf does not depend
    /// on order.
    /// </summary>
    public static readonly string[] ProvinceList = new string[]
    {
      "AB",
      "ACT",
      "AL",
      "AR",
      "AZ",
      "BC",
      "CA",
      "CO",
      "CT",
      "DC",
      "DE",
      "FL",
      "GA",
      "GU",
      "HI",
      "IA",
      "ID",
      "IL",
      "IN",
      "KS",
      "KY",
      "LA",
      "MA",
      "MB",
      "MD",
      "ME",
      "MI",
      "MN",
      "MO",
      "MS",
      "MT",
      "NB",
      "NC",
      "ND",
      "NE",
      "NFLD",
      "NH",
      "NJ",
      "NL",
      "NM",
      "NS",
      "NT",
      "NU",
      "NV",
      "NY",
      "OH",
      "OK",
      "ON",
      "OR",
      "PA",
      "PE",
      "PEI",
      "PR",
      "PQ",
      "QC",
      "RI",
      "SC",
      "SD",
      "SK",
      "TN",
      "TX",
      "UT",
      "VA",
      "VI",
      "VT",
      "WA",
      "WI",
      "WV",
      "WY",
      "YT"
    };
    /// <summary>
    /// Every entry here is a key in CountryCodeDictionary, so an indexer lookup with any value
    /// taken from this list finds a code. The list has exact duplicates ("Congo" and "Hungary" each
    /// appear twice): a HashSet collapses them and a ToDictionary keyed by name throws. It also
    /// keeps alternate spellings such as "Saint Helena" and "St. Helena" as separate entries. Order
    /// is not strictly alphabetical ("North Korea" precedes "Korea"). Entries such as "South
    /// Georgia and the South Sandwi" appear in this exact form as dictionary keys below, so editing
    /// one requires editing the other.
    /// </summary>
    public static readonly string[] CountryList = new string[]
    {
      "Afghanistan",
      "Albania",
      "Algeria",
      "American Samoa",
      "Andorra",
      "Angola",
      "Anguilla",
      "Antarctica",
      "Antigua and Barbuda",
      "Argentina",
      "Armenia",
      "Aruba",
      "Australia",
      "Austria",
      "Azerbaijan",
      "Bahamas",
      "Bahrain",
      "Bangladesh",
      "Barbados",
      "Belarus",
      "Belgium",
      "Belize",
      "Benin",
      "Bermuda",
      "Bhutan",
      "Bolivia",
      "Bosnia and Herzegowina",
      "Botswana",
      "Bouvet Island",
      "Brazil",
      "British Indian Ocean Territory",
      "Brunei Darussalam",
      "Bulgaria",
      "Burkina Faso",
      "Burundi",
      "Cambodia",
      "Cameroon",
      "Canada",
      "Cape Verde",
      "Cayman Islands",
      "Central African Republic",
      "Chad",
      "Chile",
      "China",
      "Christmas Island",
      "Cocos Islands",
      "Colombia",
      "Comoros",
      "Congo",
      "Congo",
      "Cook Islands",
      "Costa Rica",
      "Cote D'Ivoire",
      "Croatia",
      "Cuba",
      "Cyprus",
      "Czech Republic",
      "Denmark",
      "Djibouti",
      "Dominica",
      "Dominican Republic",
      "East Timor",
      "Ecuador",
      "Egypt",
      "El Salvador",
      "Equatorial Guinea",
      "Eritrea",
      "Estonia",
      "Ethiopia",
      "Falkland Islands (Malvinas)",
      "Faroe Islands",
      "Fiji",
      "Finland",
      "France",
      "France Minor Outlying",
      "French Guiana",
      "French Polynesia",
      "Gabon",
      "Gambia",
      "Georgia",
      "Germany",
      "Ghana",
      "Gibraltar",
      "Greece",
      "Greenland",
      "Grenada",
      "Guadeloupe",
      "Guam",
      "Guatemala",
      "Guinea",
      "Guinea-Bissau",
      "Guyana",
      "Haiti",
      "Hawaii",
      "Heard and Mc Donald Islands",
      "Holland. Netherlands",
      "Honduras",
      "Hong Kong",
      "Hungary",
      "Hungary",
      "Iceland",
      "India",
      "Indonesia",
      "Iran",
      "Iraq",
      "Ireland",
      "Israel",
      "Italy",
      "Jamaica",
      "Japan",
      "Jordan",
      "Kazakhstan",
      "Kenya",
      "Kiribati",
      "North Korea",
      "Korea",
      "Kuwait",
      "Kyrgyzstan",
      "Laos",
      "Latvia",
      "Lebanon",
      "Lesotho",
      "Liberia",
      "Libya",
      "Liechtenstein",
      "Lithuania",
      "Luxembourg",
      "Macau",
      "Macedonia",
      "Madagascar",
      "Malawi",
      "Malaysia",
      "Maldives",
      "Mali",
      "Malta",
      "Marshall Islands",
      "Martinique",
      "Mauritania",
      "Mauritius",
      "Mayotte",
      "Mexico",
      "Micronesia",
      "Moldova",
      "Monaco",
      "Mongolia",
      "Montserrat",
      "Morocco",
      "Mozambique",
      "Myanmar",
      "Namibia",
      "Nauru",
      "Nepal",
      "Netherlands",
      "Netherlands Antilles",
      "New Caledonia",
      "New Zealand",
      "Nicaragua",
      "Niger",
      "Nigeria",
      "Niue",
      "Norfolk Island",
      "Northern Mariana Islands",
      "Norway",
      "Oman",
      "Pacific Islands (USA)",
      "Pakistan",
      "Palau",
      "Panama",
      "Papua New Guinea",
      "Paraguay",
      "Peru",
      "Philippines",
      "Pitcairn",
      "Poland",
      "Portugal",
      "Puerto Rico",
      "Qatar",
      "Reunion",
      "Romania",
      "Russia",
      "Rwanda",
      "Saint Helena",
      "Saint Kitts and Nevis",
      "Saint Lucia",
      "Saint Pierre and Miquelon",
      "Saint Vincent and the Grenadines",
      "Samoa",
      "San Marino",
      "Sao Tome and Principe",
      "Saudi Arabia",
      "Senegal",
      "Seychelles",
      "Sierra Leone",
      "Singapore",
      "Slovak Republic",
      "Slovenia",
      "Solomon Islands",
      "Somalia",
      "South Africa",
      "South Georgia and the South Sandwi",
      "Spain",
      "Sri Lanka",
      "St. Helena",
      "St. Kitts and Nevis",
      "St. Pierre and Miquelon",
      "St. Vincent and the Grenadines",
      "Sudan",
      "Suriname",
      "Swaziland",
      "Sweden",
      "Switzerland",
      "Syria",
      "Syrian Arab",
      "Taiwan",
      "Tajikistan",
      "Tanzania",
      "Thailand",
      "Togo",
      "Tokelau",
      "Tonga",
      "Trinidad and Tobago",
      "Tunisia",
      "Turkey",
      "Turkmenistan",
      "Turks and Caicos Islands",
      "Tuvalu",
      "Uganda",
      "Ukraine",
      "United Arab Emirates",
      "United Kingdom",
      "United States",
      "United States Minor Outlying Islan",
      "Uruguay",
      "Uzbekistan",
      "Vanuatu",
      "Vatican City",
      "Venezuela",
      "Viet Nam",
      "Virgin Islands (British)",
      "Virgin Islands (U.S.)",
      "Wallis and Futuna Islands",
      "Western Sahara",
      "Yemen",
      "Yugoslavia",
      "Zambia",
      "Zimbabwe"
    };
    /// <summary>
    /// Maps a group name to the country names counted under it. Only "France" and "United States"
    /// are groups, and each lists its own name first. Membership is by exact string and does not
    /// follow the codes: "Guadeloupe" is in the France group yet maps to "GP" in
    /// CountryCodeDictionary, and "Hawaii" maps to "US" but is in no group. An indexer lookup for a
    /// non-group name such as "Spain" throws KeyNotFoundException, while TryGetValue returns false.
    /// The field is not readonly, so any code can replace the whole dictionary, and the inner lists
    /// are mutable List instances.
    /// </summary>
    public static IDictionary<string, IList<string>> CountryDictionary;
    /// <summary>
    /// Maps each CountryList name to a two-letter code. The reference is readonly, but the
    /// dictionary itself can still be changed by any caller. Several names share a code
    /// (Netherlands and "Holland. Netherlands" both give NL; "Syria" and "Syrian Arab" both give
    /// SY), so the mapping is not one-to-one in reverse, and inverting it with ToDictionary would
    /// throw on the repeated codes.
    /// </summary>
    public static readonly IDictionary<string, string> CountryCodeDictionary;

    /// <summary>
    /// Runs once, just before the first access to any static field of Constants, after the field
    /// initializers above have filled the arrays. Any exception here would make every later access
    /// to the class throw TypeInitializationException. As written, it only builds the two
    /// dictionaries.
    /// </summary>
    static Constants()
    {
      // The collection initializer calls Add for each pair, so a repeated group key here would
      // throw ArgumentException during type initialization, unlike the indexer assignments used
      // below.
      Constants.CountryDictionary = (IDictionary<string, IList<string>>) new Dictionary<string, IList<string>>()
      {
        {
          "France",
          (IList<string>) new List<string>()
          {
            "France",
            "France Minor Outlying",
            "French Guiana",
            "French Polynesia",
            "Monaco",
            "New Caledonia",
            "Guadeloupe",
            "Reunion",
            "Saint Pierre and Miquelon",
            "Wallis and Futuna Islands",
            "Martinique",
            "Mayotte"
          }
        },
        {
          "United States",
          (IList<string>) new List<string>()
          {
            "United States",
            "United States Minor Outlying Islan",
            "Virgin Islands (U.S.)"
          }
        }
      };
      // Filled by indexer assignment, which overwrites a repeated key instead of throwing. "Congo"
      // is set to "CG" and then to "CD", so a lookup returns "CD"; the second "Hungary" line just
      // writes the same value again. The default string comparer is ordinal and case-sensitive, so
      // "canada" or "Canada " finds nothing, and callers taking free-text input must match the
      // exact spelling.
      Constants.CountryCodeDictionary = (IDictionary<string, string>) new Dictionary<string, string>();
      Constants.CountryCodeDictionary["Afghanistan"] = "AF";
      Constants.CountryCodeDictionary["Albania"] = "AL";
      Constants.CountryCodeDictionary["Algeria"] = "DZ";
      Constants.CountryCodeDictionary["American Samoa"] = "AS";
      Constants.CountryCodeDictionary["Andorra"] = "AD";
      Constants.CountryCodeDictionary["Angola"] = "AO";
      Constants.CountryCodeDictionary["Anguilla"] = "AI";
      Constants.CountryCodeDictionary["Antarctica"] = "AQ";
      Constants.CountryCodeDictionary["Antigua and Barbuda"] = "AG";
      Constants.CountryCodeDictionary["Argentina"] = "AR";
      Constants.CountryCodeDictionary["Armenia"] = "AM";
      Constants.CountryCodeDictionary["Aruba"] = "AW";
      Constants.CountryCodeDictionary["Australia"] = "AU";
      Constants.CountryCodeDictionary["Austria"] = "AT";
      Constants.CountryCodeDictionary["Azerbaijan"] = "AZ";
      Constants.CountryCodeDictionary["Bahamas"] = "BS";
      Constants.CountryCodeDictionary["Bahrain"] = "BH";
      Constants.CountryCodeDictionary["Bangladesh"] = "BD";
      Constants.CountryCodeDictionary["Barbados"] = "BB";
      Constants.CountryCodeDictionary["Belarus"] = "BY";
      Constants.CountryCodeDictionary["Belgium"] = "BE";
      Constants.CountryCodeDictionary["Belize"] = "BZ";
      Constants.CountryCodeDictionary["Benin"] = "BJ";
      Constants.CountryCodeDictionary["Bermuda"] = "BM";
      Constants.CountryCodeDictionary["Bhutan"] = "BT";
      Constants.CountryCodeDictionary["Bolivia"] = "BO";
      Constants.CountryCodeDictionary["Bosnia and Herzegowina"] = "BA";
      Constants.CountryCodeDictionary["Botswana"] = "BW";
      Constants.CountryCodeDictionary["Bouvet Island"] = "BV";
      Constants.CountryCodeDictionary["Brazil"] = "BR";
      Constants.CountryCodeDictionary["British Indian Ocean Territory"] = "IO";
      Constants.CountryCodeDictionary["Brunei Darussalam"] = "BN";
      Constants.CountryCodeDictionary["Bulgaria"] = "BG";
      Constants.CountryCodeDictionary["Burkina Faso"] = "BF";
      Constants.CountryCodeDictionary["Burundi"] = "BI";
      Constants.CountryCodeDictionary["Cambodia"] = "KH";
      Constants.CountryCodeDictionary["Cameroon"] = "CM";
      Constants.CountryCodeDictionary["Canada"] = "CA";
      Constants.CountryCodeDictionary["Cape Verde"] = "CV";
      Constants.CountryCodeDictionary["Cayman Islands"] = "KY";
      Constants.CountryCodeDictionary["Central African Republic"] = "CF";
      Constants.CountryCodeDictionary["Chad"] = "TD";
      Constants.CountryCodeDictionary["Chile"] = "CL";
      Constants.CountryCodeDictionary["China"] = "CN";
      Constants.CountryCodeDictionary["Christmas Island"] = "CX";
      Constants.CountryCodeDictionary["Cocos Islands"] = "CC";
      Constants.CountryCodeDictionary["Colombia"] = "CO";
      Constants.CountryCodeDictionary["Comoros"] = "KM";
      Constants.CountryCodeDictionary["Congo"] = "CG";
      Constants.CountryCodeDictionary["Congo"] = "CD";
      Constants.CountryCodeDictionary["Cook Islands"] = "CK";
      Constants.CountryCodeDictionary["Costa Rica"] = "CR";
      Constants.CountryCodeDictionary["Cote D'Ivoire"] = "CI";
      Constants.CountryCodeDictionary["Croatia"] = "HR";
      Constants.CountryCodeDictionary["Cuba"] = "CU";
      Constants.CountryCodeDictionary["Cyprus"] = "CY";
      Constants.CountryCodeDictionary["Czech Republic"] = "CZ";
      Constants.CountryCodeDictionary["Denmark"] = "DK";
      Constants.CountryCodeDictionary["Djibouti"] = "DJ";
      Constants.CountryCodeDictionary["Dominica"] = "DM";
      Constants.CountryCodeDictionary["Dominican Republic"] = "DO";
      Constants.CountryCodeDictionary["East Timor"] = "TP";
      Constants.CountryCodeDictionary["Ecuador"] = "EC";
      Constants.CountryCodeDictionary["Egypt"] = "EG";
      Constants.CountryCodeDictionary["El Salvador"] = "SV";
      Constants.CountryCodeDictionary["Equatorial Guinea"] = "GQ";
      Constants.CountryCodeDictionary["Eritrea"] = "ER";
      Constants.CountryCodeDictionary["Estonia"] = "EE";
      Constants.CountryCodeDictionary["Ethiopia"] = "ET";
      Constants.CountryCodeDictionary["Falkland Islands (Malvinas)"] = "FK";
      Constants.CountryCodeDictionary["Faroe Islands"] = "FO";
      Constants.CountryCodeDictionary["Fiji"] = "FJ";
      Constants.CountryCodeDictionary["Finland"] = "FI";
      // France and the next three names share "FR", while other members of the France group in
      // CountryDictionary, such as Monaco ("MC") and Reunion ("RE"), have codes of their own.
      Constants.CountryCodeDictionary["France"] = "FR";
      Constants.CountryCodeDictionary["France Minor Outlying"] = "FR";
      Constants.CountryCodeDictionary["French Guiana"] = "FR";
      Constants.CountryCodeDictionary["French Polynesia"] = "FR";
      Constants.CountryCodeDictionary["Gabon"] = "GA";
      Constants.CountryCodeDictionary["Gambia"] = "GM";
      Constants.CountryCodeDictionary["Georgia"] = "GE";
      Constants.CountryCodeDictionary["Germany"] = "DE";
      Constants.CountryCodeDictionary["Ghana"] = "GH";
      Constants.CountryCodeDictionary["Gibraltar"] = "GI";
      Constants.CountryCodeDictionary["Greece"] = "GR";
      Constants.CountryCodeDictionary["Greenland"] = "GL";
      Constants.CountryCodeDictionary["Grenada"] = "GD";
      Constants.CountryCodeDictionary["Guadeloupe"] = "GP";
      Constants.CountryCodeDictionary["Guam"] = "GU";
      Constants.CountryCodeDictionary["Guatemala"] = "GT";
      Constants.CountryCodeDictionary["Guinea"] = "GN";
      Constants.CountryCodeDictionary["Guinea-Bissau"] = "GW";
      Constants.CountryCodeDictionary["Guyana"] = "GY";
      Constants.CountryCodeDictionary["Haiti"] = "HT";
      // Listed as its own name in CountryList but resolves to the same code as "United States".
      Constants.CountryCodeDictionary["Hawaii"] = "US";
      Constants.CountryCodeDictionary["Heard and Mc Donald Islands"] = "HM";
      Constants.CountryCodeDictionary["Holland. Netherlands"] = "NL";
      Constants.CountryCodeDictionary["Honduras"] = "HN";
      Constants.CountryCodeDictionary["Hong Kong"] = "HK";
      Constants.CountryCodeDictionary["Hungary"] = "HU";
      Constants.CountryCodeDictionary["Hungary"] = "HU";
      Constants.CountryCodeDictionary["Iceland"] = "IS";
      Constants.CountryCodeDictionary["India"] = "IN";
      Constants.CountryCodeDictionary["Indonesia"] = "ID";
      Constants.CountryCodeDictionary["Iran"] = "IR";
      Constants.CountryCodeDictionary["Iraq"] = "IQ";
      Constants.CountryCodeDictionary["Ireland"] = "IE";
      Constants.CountryCodeDictionary["Israel"] = "IL";
      Constants.CountryCodeDictionary["Italy"] = "IT";
      Constants.CountryCodeDictionary["Jamaica"] = "JM";
      Constants.CountryCodeDictionary["Japan"] = "JP";
      Constants.CountryCodeDictionary["Jordan"] = "JO";
      Constants.CountryCodeDictionary["Kazakhstan"] = "KZ";
      Constants.CountryCodeDictionary["Kenya"] = "KE";
      Constants.CountryCodeDictionary["Kiribati"] = "KI";
      Constants.CountryCodeDictionary["North Korea"] = "KP";
      Constants.CountryCodeDictionary["Korea"] = "KR";
      Constants.CountryCodeDictionary["Kuwait"] = "KW";
      Constants.CountryCodeDictionary["Kyrgyzstan"] = "KG";
      Constants.CountryCodeDictionary["Laos"] = "LA";
      Constants.CountryCodeDictionary["Latvia"] = "LV";
      Constants.CountryCodeDictionary["Lebanon"] = "LB";
      Constants.CountryCodeDictionary["Lesotho"] = "LS";
      Constants.CountryCodeDictionary["Liberia"] = "LR";
      Constants.CountryCodeDictionary["Libya"] = "LY";
      Constants.CountryCodeDictionary["Liechtenstein"] = "LI";
      Constants.CountryCodeDictionary["Lithuania"] = "LT";
      Constants.CountryCodeDictionary["Luxembourg"] = "LU";
      Constants.CountryCodeDictionary["Macau"] = "MO";
      Constants.CountryCodeDictionary["Macedonia"] = "MK";
      Constants.CountryCodeDictionary["Madagascar"] = "MG";
      Constants.CountryCodeDictionary["Malawi"] = "MW";
      Constants.CountryCodeDictionary["Malaysia"] = "MY";
      Constants.CountryCodeDictionary["Maldives"] = "MV";
      Constants.CountryCodeDictionary["Mali"] = "ML";
      Constants.CountryCodeDictionary["Malta"] = "MT";
      Constants.CountryCodeDictionary["Marshall Islands"] = "MH";
      Constants.CountryCodeDictionary["Martinique"] = "MQ";
      Constants.CountryCodeDictionary["Mauritania"] = "MR";
      Constants.CountryCodeDictionary["Mauritius"] = "MU";
      Constants.CountryCodeDictionary["Mayotte"] = "YT";
      Constants.CountryCodeDictionary["Mexico"] = "MX";
      Constants.CountryCodeDictionary["Micronesia"] = "FM";
      Constants.CountryCodeDictionary["Moldova"] = "MD";
      Constants.CountryCodeDictionary["Monaco"] = "MC";
      Constants.CountryCodeDictionary["Mongolia"] = "MN";
      Constants.CountryCodeDictionary["Montserrat"] = "MS";
      Constants.CountryCodeDictionary["Morocco"] = "MA";
      Constants.CountryCodeDictionary["Mozambique"] = "MZ";
      Constants.CountryCodeDictionary["Myanmar"] = "MM";
      Constants.CountryCodeDictionary["Namibia"] = "NA";
      Constants.CountryCodeDictionary["Nauru"] = "NR";
      Constants.CountryCodeDictionary["Nepal"] = "NP";
      Constants.CountryCodeDictionary["Netherlands"] = "NL";
      Constants.CountryCodeDictionary["Netherlands Antilles"] = "AN";
      Constants.CountryCodeDictionary["New Caledonia"] = "NC";
      Constants.CountryCodeDictionary["New Zealand"] = "NZ";
      Constants.CountryCodeDictionary["Nicaragua"] = "NI";
      Constants.CountryCodeDictionary["Niger"] = "NE";
      Constants.CountryCodeDictionary["Nigeria"] = "NG";
      Constants.CountryCodeDictionary["Niue"] = "NU";
      Constants.CountryCodeDictionary["Norfolk Island"] = "NF";
      Constants.CountryCodeDictionary["Northern Mariana Islands"] = "MP";
      Constants.CountryCodeDictionary["Norway"] = "NO";
      Constants.CountryCodeDictionary["Oman"] = "OM";
      Constants.CountryCodeDictionary["Pacific Islands (USA)"] = "PC";
      Constants.CountryCodeDictionary["Pakistan"] = "PK";
      Constants.CountryCodeDictionary["Palau"] = "PW";
      Constants.CountryCodeDictionary["Panama"] = "PA";
      Constants.CountryCodeDictionary["Papua New Guinea"] = "PG";
      Constants.CountryCodeDictionary["Paraguay"] = "PY";
      Constants.CountryCodeDictionary["Peru"] = "PE";
      Constants.CountryCodeDictionary["Philippines"] = "PH";
      Constants.CountryCodeDictionary["Pitcairn"] = "PN";
      Constants.CountryCodeDictionary["Poland"] = "PL";
      Constants.CountryCodeDictionary["Portugal"] = "PT";
      Constants.CountryCodeDictionary["Puerto Rico"] = "PR";
      Constants.CountryCodeDictionary["Qatar"] = "QA";
      Constants.CountryCodeDictionary["Reunion"] = "RE";
      Constants.CountryCodeDictionary["Romania"] = "RO";
      Constants.CountryCodeDictionary["Russia"] = "RU";
      Constants.CountryCodeDictionary["Rwanda"] = "RW";
      Constants.CountryCodeDictionary["Saint Helena"] = "SH";
      Constants.CountryCodeDictionary["Saint Kitts and Nevis"] = "KN";
      Constants.CountryCodeDictionary["Saint Lucia"] = "LC";
      Constants.CountryCodeDictionary["Saint Pierre and Miquelon"] = "PM";
      Constants.CountryCodeDictionary["Saint Vincent and the Grenadines"] = "VC";
      Constants.CountryCodeDictionary["Samoa"] = "WS";
      Constants.CountryCodeDictionary["San Marino"] = "SM";
      Constants.CountryCodeDictionary["Sao Tome and Principe"] = "ST";
      Constants.CountryCodeDictionary["Saudi Arabia"] = "SA";
      Constants.CountryCodeDictionary["Senegal"] = "SN";
      Constants.CountryCodeDictionary["Seychelles"] = "SC";
      Constants.CountryCodeDictionary["Sierra Leone"] = "SL";
      Constants.CountryCodeDictionary["Singapore"] = "SG";
      Constants.CountryCodeDictionary["Slovak Republic"] = "SK";
      Constants.CountryCodeDictionary["Slovenia"] = "SI";
      Constants.CountryCodeDictionary["Solomon Islands"] = "SB";
      Constants.CountryCodeDictionary["Somalia"] = "SO";
      Constants.CountryCodeDictionary["South Africa"] = "ZA";
      Constants.CountryCodeDictionary["South Georgia and the South Sandwi"] = "GS";
      Constants.CountryCodeDictionary["Spain"] = "ES";
      Constants.CountryCodeDictionary["Sri Lanka"] = "LK";
      // The "St." spellings resolve to the same codes as the "Saint" forms above, so either "Saint
      // Helena" or "St. Helena" yields "SH".
      Constants.CountryCodeDictionary["St. Helena"] = "SH";
      Constants.CountryCodeDictionary["St. Kitts and Nevis"] = "KN";
      Constants.CountryCodeDictionary["St. Pierre and Miquelon"] = "PM";
      Constants.CountryCodeDictionary["St. Vincent and the Grenadines"] = "VC";
      Constants.CountryCodeDictionary["Sudan"] = "SD";
      Constants.CountryCodeDictionary["Suriname"] = "SR";
      Constants.CountryCodeDictionary["Swaziland"] = "SZ";
      Constants.CountryCodeDictionary["Sweden"] = "SE";
      Constants.CountryCodeDictionary["Switzerland"] = "CH";
      Constants.CountryCodeDictionary["Syria"] = "SY";
      Constants.CountryCodeDictionary["Syrian Arab"] = "SY";
      Constants.CountryCodeDictionary["Taiwan"] = "TW";
      Constants.CountryCodeDictionary["Tajikistan"] = "TJ";
      Constants.CountryCodeDictionary["Tanzania"] = "TZ";
      Constants.CountryCodeDictionary["Thailand"] = "TH";
      Constants.CountryCodeDictionary["Togo"] = "TG";
      Constants.CountryCodeDictionary["Tokelau"] = "TK";
      Constants.CountryCodeDictionary["Tonga"] = "TO";
      Constants.CountryCodeDictionary["Trinidad and Tobago"] = "TT";
      Constants.CountryCodeDictionary["Tunisia"] = "TN";
      Constants.CountryCodeDictionary["Turkey"] = "TR";
      Constants.CountryCodeDictionary["Turkmenistan"] = "TM";
      Constants.CountryCodeDictionary["Turks and Caicos Islands"] = "TC";
      Constants.CountryCodeDictionary["Tuvalu"] = "TV";
      Constants.CountryCodeDictionary["Uganda"] = "UG";
      Constants.CountryCodeDictionary["Ukraine"] = "UA";
      Constants.CountryCodeDictionary["United Arab Emirates"] = "AE";
      Constants.CountryCodeDictionary["United Kingdom"] = "GB";
      Constants.CountryCodeDictionary["United States"] = "US";
      Constants.CountryCodeDictionary["United States Minor Outlying Islan"] = "UM";
      Constants.CountryCodeDictionary["Uruguay"] = "UY";
      Constants.CountryCodeDictionary["Uzbekistan"] = "UZ";
      Constants.CountryCodeDictionary["Vanuatu"] = "VU";
      Constants.CountryCodeDictionary["Vatican City"] = "VA";
      Constants.CountryCodeDictionary["Venezuela"] = "VE";
      Constants.CountryCodeDictionary["Viet Nam"] = "VN";
      Constants.CountryCodeDictionary["Virgin Islands (British)"] = "VG";
      // Resolves to "US", the same as "United States", while "United States Minor Outlying Islan"
      // gets "UM". All three names are members of the United States group in CountryDictionary.
      Constants.CountryCodeDictionary["Virgin Islands (U.S.)"] = "US";
      Constants.CountryCodeDictionary["Wallis and Futuna Islands"] = "WF";
      Constants.CountryCodeDictionary["Western Sahara"] = "EH";
      Constants.CountryCodeDictionary["Yemen"] = "YE";
      Constants.CountryCodeDictionary["Yugoslavia"] = "YU";
      Constants.CountryCodeDictionary["Zambia"] = "ZM";
      Constants.CountryCodeDictionary["Zimbabwe"] = "ZW";
    }

    /// <summary>
    /// PhotosConstants and BusinessCardsConstants hold the same value "BinaryFileId", so the
    /// enclosing class name is the only thing that tells the two uses apart.
    /// </summary>
    public class PhotosConstants
    {
      public const string BinaryFileId = "BinaryFileId";
    }

    public class BusinessCardsConstants
    {
      public const string BinaryFileId = "BinaryFileId";
    }

    public class PhoneNumberConstants
    {
      public const string CountryCode = "CountryCode";
      public const string AreaCode = "AreaCode";
      public const string LocalNumber = "LocalNumber";
      /// <summary>
      /// Same string as UserExtensionConstants.Extension.
      /// </summary>
      public const string Extension = "Extension";
      public const string Label = "Label";
      /// <summary>
      /// The member is named Default but the string is "IsDefault"; code building names from these
      /// members must use the value. EmailAddressConstants repeats the same pair.
      /// </summary>
      public const string Default = "IsDefault";
      public const string IsSupportSMS = "IsSupportSMS";
    }

    public class EmailAddressConstants
    {
      /// <summary>
      /// Label and Default match the values in PhoneNumberConstants.
      /// </summary>
      public const string Label = "Label";
      public const string Email = "Email";
      public const string Default = "IsDefault";
    }

    public class UserExtensionConstants
    {
      public const string UserId = "UserId";
      public const string Extension = "Extension";
    }

    public class ClientConfigConstants
    {
      /// <summary>
      /// ConfigType holds "ItemType", so the string differs from the member name. Because const
      /// strings are inlined, a change reaches callers in other assemblies only after they are
      /// rebuilt.
      /// </summary>
      public const string ConfigType = "ItemType";
      public const string ConfigXml = "ConfigXml";
    }
  }
}
