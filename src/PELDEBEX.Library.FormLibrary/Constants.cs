/*
 * Holds fixed reference data for address and phone forms: country keys, international dialing
 * codes, and the state or province keys of the United States, Canada, Australia, New Zealand and
 * the United Kingdom. Static field initializers build every table once, when the class is first
 * initialized, and the public properties hand out those same instances each time. The lists and
 * the phone-code table hold raw Language keys. The outer country tables are keyed instead by the
 * string LanguageService.GetString returns for a country key, so a caller holding a raw key must
 * pass it through GetString before indexing them. The private tables near the end reference the
 * lists declared above them, so the order of declarations matters.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>
    /// Static class with no instance state; all work happens in the type initializer. There is no
    /// static constructor, so the runtime may run the field initializers at any point before the
    /// first static field access, in the order they are written. If any initializer throws, the
    /// whole type fails to initialize. That happens on a duplicate dictionary key or on an
    /// exception from LanguageService.GetString. Every later use of any member, not only the broken
    /// table, then throws TypeInitializationException.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Maps a country's GetString text to the list of raw state or province keys for that
        /// country, for five countries. The outer lookup ignores case, so an upper-cased form of
        /// the same text finds the same entry. For example, indexing with
        /// LanguageService.GetString(Language.CountryList.CanadaLanguageKey) yields
        /// CanadaProvinceList, which has 13 keys. A country with no entry, such as Germany, makes
        /// the indexer throw KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        public static IDictionary<string, IList<string>> CountryProvinces
        {
            // Returns the shared dictionary itself rather than a copy. The values are the same
            // list objects as the public fields such as USAStateList, so a change made through
            // either path is seen through both and by every other caller.
            get { return CountryProvincesValue; }
        }

        /// <summary>
        /// Same outer key form as CountryProvinces, but holds only the United States and Canada,
        /// and each list holds abbreviation keys. Both lists keep the same order as the matching
        /// full-name list. Index i here therefore names the same state or province as index i in
        /// CountryProvinces for that country. For example, index 0 of both United States lists is
        /// the Alabama pair.
        /// </summary>
        public static IDictionary<string, IList<string>> CountryAbbreviationProvinces
        {
            // Hands out the single shared instance, so every caller reads the same two entries.
            get { return CountryAbbreviationProvincesValue; }
        }

        /// <summary>
        /// Two-level lookup from country text, then abbreviation key, to full-name key. It covers
        /// only the United States and Canada, and both levels compare ignoring case. Tracing one
        /// case: the outer key
        /// LanguageService.GetString(Language.CountryList.UnitedStatesLanguageKey) gives USAStates,
        /// and then Language.USAStateList.AbbreviatedTexasLanguageKey gives
        /// Language.USAStateList.TexasLanguageKey. The inner keys are raw abbreviation keys, not
        /// GetString output.
        /// </summary>
        public static IDictionary<string, IDictionary<string, string>> CountryProvinceDictionary
        {
            // No copy is made; inner dictionaries are the same objects as USAStates and
            // CanadaProvinces.
            get { return CountryProvincesDictionaryValue; }
        }


        /// <summary>
        /// Reverse of CountryProvinceDictionary: country text, then a state or province's GetString
        /// text, gives its abbreviation key. The outer lookup ignores case, but the inner tables
        /// use the default comparer, so the inner key must match the GetString text exactly, letter
        /// case included. For example, indexing the Canada entry with
        /// LanguageService.GetString(Language.CanadaStateList.OntarioLanguageKey) yields
        /// Language.CanadaStateList.AbbreviatedOntarioLanguageKey.
        /// </summary>
        public static IDictionary<string, IDictionary<string, string>> CountryAbbreviationProvinceDictionary
        {
            // Returns the shared outer dictionary; its inner values are the same objects exposed
            // by USAAbbreviationStates and CanadaAbbreviationProvinces.
            get { return CountryAbbreviationProvincesDictionaryValue; }
        }

        /// <summary>
        /// Direct access to the United States inner table of CountryAbbreviationProvinceDictionary;
        /// both paths reach one dictionary instance. Keys are the GetString text of full state
        /// names, compared case-sensitively, and values are raw abbreviation keys.
        /// </summary>
        public static IDictionary<string, string> USAAbbreviationStates
        {
            // Exposes the private field; callers get the live dictionary, not a snapshot.
            get { return USAAbbreviationStatesValue; }
        }

        /// <summary>
        /// Canadian counterpart of USAAbbreviationStates: a province's GetString text maps to its
        /// raw abbreviation key. Lookup is case-sensitive, and this is the same instance stored
        /// under Canada in CountryAbbreviationProvinceDictionary.
        /// </summary>
        public static IDictionary<string, string> CanadaAbbreviationProvinces
        {
            // Exposes the private field unchanged; callers share it.
            get { return CanadaAbbreviationProvincesValue; }
        }

        /// <summary>
        /// Raw country keys in the order the forms enumerate them. They are the same key form as
        /// CountryPhoneCodes keys, so an entry can index that table directly. To index
        /// CountryProvinces or the other country-keyed tables, the entry must first go through
        /// LanguageService.GetString.
        /// </summary>
        public static IList<string> CountryList
        {
            // The value is a List, so Add and Remove work through this IList, and any change
            // affects every later reader.
            get { return CountryListValue; }
        }

        /// <summary>
        /// The capacity of 235 only sizes the first allocation. Having more or fewer entries causes
        /// no error, because List grows as needed. The United States and Canada are placed first,
        /// ahead of the rest, and List keeps insertion order, so enumeration returns them in
        /// exactly the sequence written here. A List accepts repeated entries, so nothing here
        /// enforces that each key appears once.
        /// </summary>
        private static readonly IList<string> CountryListValue = new List<string>(235)
            {
                // United States
                Language.CountryList.UnitedStatesLanguageKey,
                // Canada
                Language.CountryList.CanadaLanguageKey,
                // Afghanistan
                Language.CountryList.AfghanistanLanguageKey,
                // Albania
                Language.CountryList.AlbaniaLanguageKey,
                // Algeria
                Language.CountryList.AlgeriaLanguageKey,
                // American Samoa
                Language.CountryList.AmericanSamoaLanguageKey,
                // Andorra
                Language.CountryList.AndorraLanguageKey,
                // Angola
                Language.CountryList.AngolaLanguageKey,
                // Anguilla
                Language.CountryList.AnguillaLanguageKey,
                // Antigua and Barbuda
                Language.CountryList.AntiguaandBarbudaLanguageKey,
                // Argentina
                Language.CountryList.ArgentinaLanguageKey,
                // Armenia
                Language.CountryList.ArmeniaLanguageKey,
                // Aruba
                Language.CountryList.ArubaLanguageKey,
                // Ascension Island
                Language.CountryList.AscensionIslandLanguageKey,
                // Australia
                Language.CountryList.AustraliaLanguageKey,
                // Austria
                Language.CountryList.AustriaLanguageKey,
                // Azerbaijan
                Language.CountryList.AzerbaijanLanguageKey,
                // Bahamas
                Language.CountryList.BahamasLanguageKey,
                // Bahrain
                Language.CountryList.BahrainLanguageKey,
                // Bangladesh
                Language.CountryList.BangladeshLanguageKey,
                // Barbados
                Language.CountryList.BarbadosLanguageKey,
                // Belarus
                Language.CountryList.BelarusLanguageKey,
                // Belgium
                Language.CountryList.BelgiumLanguageKey,
                // Belize
                Language.CountryList.BelizeLanguageKey,
                // Benin
                Language.CountryList.BeninLanguageKey,
                // Bermuda
                Language.CountryList.BermudaLanguageKey,
                // Bhutan
                Language.CountryList.BhutanLanguageKey,
                // Bolivia
                Language.CountryList.BoliviaLanguageKey,
                // Bosnia and Herzegovina
                Language.CountryList.BosniaandHerzegovinaLanguageKey,
                // Botswana
                Language.CountryList.BotswanaLanguageKey,
                // Brazil
                Language.CountryList.BrazilLanguageKey,
                // British Indian Ocean Territory
                Language.CountryList.BritishIndianOceanTerritoryLanguageKey,
                // British Virgin Islands
                Language.CountryList.BritishVirginIslandsLanguageKey,
                // Brunei Darussalam
                Language.CountryList.BruneiDarussalamLanguageKey,
                // Bulgaria
                Language.CountryList.BulgariaLanguageKey,
                // Burkina Faso
                Language.CountryList.BurkinaFasoLanguageKey,
                // Burundi
                Language.CountryList.BurundiLanguageKey,
                // Cambodia
                Language.CountryList.CambodiaLanguageKey,
                // Cameroon
                Language.CountryList.CameroonLanguageKey,
                // Cape Verde
                Language.CountryList.CapeVerdeLanguageKey,
                // Bonaire, Sint Eustatius and Saba
                Language.CountryList.BonaireSintEustatiusandSabaLanguageKey,
                // Cayman Islands
                Language.CountryList.CaymanIslandsLanguageKey,
                // Central African Republic
                Language.CountryList.CentralAfricanRepublicLanguageKey,
                // Chad
                Language.CountryList.ChadLanguageKey,
                // Chile
                Language.CountryList.ChileLanguageKey,
                // China
                Language.CountryList.ChinaLanguageKey,
                // Colombia
                Language.CountryList.ColombiaLanguageKey,
                // Comoros
                Language.CountryList.ComorosLanguageKey,
                // Congo, Republic of the
                Language.CountryList.CongoRepublicoftheLanguageKey,
                // Congo, The Democratic Republic of the
                Language.CountryList.CongoTheDemocraticRepublicoftheLanguageKey,
                // Cook Islands
                Language.CountryList.CookIslandsLanguageKey,
                // Costa Rica
                Language.CountryList.CostaRicaLanguageKey,
                // Cote d'Ivoire
                Language.CountryList.CoteDIvoireLanguageKey,
                // Croatia
                Language.CountryList.CroatiaLanguageKey,
                // Cuba
                Language.CountryList.CubaLanguageKey,
                // Curacao
                Language.CountryList.CuracaoLanguageKey,
                // Cyprus
                Language.CountryList.CyprusLanguageKey,
                // Czech Republic
                Language.CountryList.CzechRepublicLanguageKey,
                // Denmark
                Language.CountryList.DenmarkLanguageKey,
                // Djibouti
                Language.CountryList.DjiboutiLanguageKey,
                // Dominica
                Language.CountryList.DominicaLanguageKey,
                // Dominican Republic
                Language.CountryList.DominicanRepublicLanguageKey,
                // Ecuador
                Language.CountryList.EcuadorLanguageKey,
                // Egypt
                Language.CountryList.EgyptLanguageKey,
                // El Salvador
                Language.CountryList.ElSalvadorLanguageKey,
                // Equatorial Guinea
                Language.CountryList.EquatorialGuineaLanguageKey,
                // Eritrea
                Language.CountryList.EritreaLanguageKey,
                // Estonia
                Language.CountryList.EstoniaLanguageKey,
                // Swaziland
                Language.CountryList.SwazilandLanguageKey,
                // Ethiopia
                Language.CountryList.EthiopiaLanguageKey,
                // Falkland Islands
                Language.CountryList.FalklandIslandsLanguageKey,
                // Faroe Islands
                Language.CountryList.FaroeIslandsLanguageKey,
                // Fiji
                Language.CountryList.FijiLanguageKey,
                // Finland
                Language.CountryList.FinlandLanguageKey,
                // France
                Language.CountryList.FranceLanguageKey,
                // French Guiana
                Language.CountryList.FrenchGuianaLanguageKey,
                // French Polynesia
                Language.CountryList.FrenchPolynesiaLanguageKey,
                // Gabon
                Language.CountryList.GabonLanguageKey,
                // Gambia
                Language.CountryList.GambiaLanguageKey,
                // Georgia
                Language.CountryList.GeorgiaLanguageKey,
                // Germany
                Language.CountryList.GermanyLanguageKey,
                // Ghana
                Language.CountryList.GhanaLanguageKey,
                // Gibraltar
                Language.CountryList.GibraltarLanguageKey,
                // Greece
                Language.CountryList.GreeceLanguageKey,
                // Greenland
                Language.CountryList.GreenlandLanguageKey,
                // Grenada
                Language.CountryList.GrenadaLanguageKey,
                // Guadeloupe
                Language.CountryList.GuadeloupeLanguageKey,
                // Guam
                Language.CountryList.GuamLanguageKey,
                // Guatemala
                Language.CountryList.GuatemalaLanguageKey,
                // Guinea
                Language.CountryList.GuineaLanguageKey,
                // Guinea-Bissau
                Language.CountryList.GuineaBissauLanguageKey,
                // Guyana
                Language.CountryList.GuyanaLanguageKey,
                // Haiti
                Language.CountryList.HaitiLanguageKey,
                // Honduras
                Language.CountryList.HondurasLanguageKey,
                // Hong Kong
                Language.CountryList.HongKongLanguageKey,
                // Hungary
                Language.CountryList.HungaryLanguageKey,
                // Iceland
                Language.CountryList.IcelandLanguageKey,
                // India
                Language.CountryList.IndiaLanguageKey,
                // Indonesia
                Language.CountryList.IndonesiaLanguageKey,
                // Iran
                Language.CountryList.IranLanguageKey,
                // Iraq
                Language.CountryList.IraqLanguageKey,
                // Ireland
                Language.CountryList.IrelandLanguageKey,
                // Israel
                Language.CountryList.IsraelLanguageKey,
                // Italy
                Language.CountryList.ItalyLanguageKey,
                // Jamaica
                Language.CountryList.JamaicaLanguageKey,
                // Japan
                Language.CountryList.JapanLanguageKey,
                // Jordan
                Language.CountryList.JordanLanguageKey,
                // Kazakhstan
                Language.CountryList.KazakhstanLanguageKey,
                // Kenya
                Language.CountryList.KenyaLanguageKey,
                // Kiribati
                Language.CountryList.KiribatiLanguageKey,
                // Kosovo
                Language.CountryList.KosovoLanguageKey,
                // Kuwait
                Language.CountryList.KuwaitLanguageKey,
                // Kyrgyzstan
                Language.CountryList.KyrgyzstanLanguageKey,
                // Laos
                Language.CountryList.LaosLanguageKey,
                // Latvia
                Language.CountryList.LatviaLanguageKey,
                // Lebanon
                Language.CountryList.LebanonLanguageKey,
                // Lesotho
                Language.CountryList.LesothoLanguageKey,
                // Liberia
                Language.CountryList.LiberiaLanguageKey,
                // Libya
                Language.CountryList.LibyaLanguageKey,
                // Liechtenstein
                Language.CountryList.LiechtensteinLanguageKey,
                // Lithuania
                Language.CountryList.LithuaniaLanguageKey,
                // Luxembourg
                Language.CountryList.LuxembourgLanguageKey,
                // Macau
                Language.CountryList.MacauLanguageKey,
                // Madagascar
                Language.CountryList.MadagascarLanguageKey,
                // Malawi
                Language.CountryList.MalawiLanguageKey,
                // Malaysia
                Language.CountryList.MalaysiaLanguageKey,
                // Maldives
                Language.CountryList.MaldivesLanguageKey,
                // Mali
                Language.CountryList.MaliLanguageKey,
                // Malta
                Language.CountryList.MaltaLanguageKey,
                // Marshall Islands
                Language.CountryList.MarshallIslandsLanguageKey,
                // Martinique
                Language.CountryList.MartiniqueLanguageKey,
                // Mauritania
                Language.CountryList.MauritaniaLanguageKey,
                // Mauritius
                Language.CountryList.MauritiusLanguageKey,
                // Mexico
                Language.CountryList.MexicoLanguageKey,
                // Micronesia, Federated
                Language.CountryList.MicronesiaFederatedLanguageKey,
                // Moldova
                Language.CountryList.MoldovaLanguageKey,
                // Monaco
                Language.CountryList.MonacoLanguageKey,
                // Mongolia
                Language.CountryList.MongoliaLanguageKey,
                // Montenegro
                Language.CountryList.MontenegroLanguageKey,
                // Montserrat
                Language.CountryList.MontserratLanguageKey,
                // Morocco
                Language.CountryList.MoroccoLanguageKey,
                // Mozambique
                Language.CountryList.MozambiqueLanguageKey,
                // Myanmar
                Language.CountryList.MyanmarLanguageKey,
                // Namibia
                Language.CountryList.NamibiaLanguageKey,
                // Nauru
                Language.CountryList.NauruLanguageKey,
                // Nepal
                Language.CountryList.NepalLanguageKey,
                // Netherlands
                Language.CountryList.NetherlandsLanguageKey,
                // New Caledonia
                Language.CountryList.NewCaledoniaLanguageKey,
                // New Zealand
                Language.CountryList.NewZealandLanguageKey,
                // Nicaragua
                Language.CountryList.NicaraguaLanguageKey,
                // Niger
                Language.CountryList.NigerLanguageKey,
                // Nigeria
                Language.CountryList.NigeriaLanguageKey,
                // Niue
                Language.CountryList.NiueLanguageKey,
                // Norfolk Island
                Language.CountryList.NorfolkIslandLanguageKey,
                // North Korea
                Language.CountryList.NorthKoreaLanguageKey,
                // Macedonia, Republic of
                Language.CountryList.MacedoniaRepublicofLanguageKey,
                // Northern Mariana Islands
                Language.CountryList.NorthernMarianaIslandsLanguageKey,
                // Norway
                Language.CountryList.NorwayLanguageKey,
                // Oman
                Language.CountryList.OmanLanguageKey,
                // Pakistan
                Language.CountryList.PakistanLanguageKey,
                // Palau
                Language.CountryList.PalauLanguageKey,
                // Palestine
                Language.CountryList.PalestineLanguageKey,
                // Panama
                Language.CountryList.PanamaLanguageKey,
                // Papua New Guinea
                Language.CountryList.PapuaNewGuineaLanguageKey,
                // Paraguay
                Language.CountryList.ParaguayLanguageKey,
                // Peru
                Language.CountryList.PeruLanguageKey,
                // Philippines
                Language.CountryList.PhilippinesLanguageKey,
                // Poland
                Language.CountryList.PolandLanguageKey,
                // Portugal
                Language.CountryList.PortugalLanguageKey,
                // Puerto Rico
                Language.CountryList.PuertoRicoLanguageKey,
                // Qatar
                Language.CountryList.QatarLanguageKey,
                // Reunion
                Language.CountryList.ReunionLanguageKey,
                // Romania
                Language.CountryList.RomaniaLanguageKey,
                // Russia
                Language.CountryList.RussiaLanguageKey,
                // Rwanda
                Language.CountryList.RwandaLanguageKey,
                // Samoa
                Language.CountryList.SamoaLanguageKey,
                // San Marino
                Language.CountryList.SanMarinoLanguageKey,
                // Sao Tome and Principe
                Language.CountryList.SaoTomeandPrincipeLanguageKey,
                // Saudi Arabia
                Language.CountryList.SaudiArabiaLanguageKey,
                // Senegal
                Language.CountryList.SenegalLanguageKey,
                // Serbia
                Language.CountryList.SerbiaLanguageKey,
                // Seychelles
                Language.CountryList.SeychellesLanguageKey,
                // Sierra Leone
                Language.CountryList.SierraLeoneLanguageKey,
                // Singapore
                Language.CountryList.SingaporeLanguageKey,
                // Sint Maarten
                Language.CountryList.SintMaartenLanguageKey,
                // Slovakia
                Language.CountryList.SlovakiaLanguageKey,
                // Slovenia
                Language.CountryList.SloveniaLanguageKey,
                // Solomon Islands
                Language.CountryList.SolomonIslandsLanguageKey,
                // Somalia
                Language.CountryList.SomaliaLanguageKey,
                // South Africa
                Language.CountryList.SouthAfricaLanguageKey,
                // South Korea
                Language.CountryList.SouthKoreaLanguageKey,
                // South Sudan
                Language.CountryList.SouthSudanLanguageKey,
                // Spain
                Language.CountryList.SpainLanguageKey,
                // Sri Lanka
                Language.CountryList.SriLankaLanguageKey,
                // Saint-Barthelemy
                Language.CountryList.SaintBarthelemyLanguageKey,
                // Saint Helena
                Language.CountryList.SaintHelenaLanguageKey,
                // Saint Kitts and Nevis
                Language.CountryList.SaintKittsandNevisLanguageKey,
                // Saint Lucia
                Language.CountryList.SaintLuciaLanguageKey,
                // Saint Martin
                Language.CountryList.SaintMartinLanguageKey,
                // Saint Pierre and Miquelon
                Language.CountryList.SaintPierreandMiquelonLanguageKey,
                // Saint Vincent and the Grenadines
                Language.CountryList.SaintVincentandtheGrenadinesLanguageKey,
                // Sudan
                Language.CountryList.SudanLanguageKey,
                // Suriname
                Language.CountryList.SurinameLanguageKey,
                // Sweden
                Language.CountryList.SwedenLanguageKey,
                // Switzerland
                Language.CountryList.SwitzerlandLanguageKey,
                // Syria
                Language.CountryList.SyriaLanguageKey,
                // Taiwan
                Language.CountryList.TaiwanLanguageKey,
                // Tajikistan
                Language.CountryList.TajikistanLanguageKey,
                // Tanzania
                Language.CountryList.TanzaniaLanguageKey,
                // Thailand
                Language.CountryList.ThailandLanguageKey,
                // East Timor (Timor-Leste)
                Language.CountryList.EastTimorTimorLesteLanguageKey,
                // Togo
                Language.CountryList.TogoLanguageKey,
                // Tokelau
                Language.CountryList.TokelauLanguageKey,
                // Tonga
                Language.CountryList.TongaLanguageKey,
                // Trinidad and Tobago
                Language.CountryList.TrinidadandTobagoLanguageKey,
                // Tunisia
                Language.CountryList.TunisiaLanguageKey,
                // Turkey
                Language.CountryList.TurkeyLanguageKey,
                // Turkmenistan
                Language.CountryList.TurkmenistanLanguageKey,
                // Turks and Caicos Islands
                Language.CountryList.TurksandCaicosIslandsLanguageKey,
                // Tuvalu
                Language.CountryList.TuvaluLanguageKey,
                // Uganda
                Language.CountryList.UgandaLanguageKey,
                // Ukraine
                Language.CountryList.UkraineLanguageKey,
                // United Arab Emirates
                Language.CountryList.UnitedArabEmiratesLanguageKey,
                // United Kingdom
                Language.CountryList.UnitedKingdomLanguageKey,
                // Uruguay
                Language.CountryList.UruguayLanguageKey,
                // U.S. Virgin Islands
                Language.CountryList.USVirginIslandsLanguageKey,
                // Uzbekistan
                Language.CountryList.UzbekistanLanguageKey,
                // Vanuatu
                Language.CountryList.VanuatuLanguageKey,
                // Vatican City
                Language.CountryList.VaticanCityLanguageKey,
                // Venezuela
                Language.CountryList.VenezuelaLanguageKey,
                // Vietnam
                Language.CountryList.VietnamLanguageKey,
                // Wallis and Futuna
                Language.CountryList.WallisandFutunaLanguageKey,
                // Yemen
                Language.CountryList.YemenLanguageKey,
                // Zambia
                Language.CountryList.ZambiaLanguageKey,
                // Zimbabwe
                Language.CountryList.ZimbabweLanguageKey
            };

        /// <summary>
        /// Maps a raw country key to its international dialing code as a bare integer, with no plus
        /// sign stored. Codes are not unique: 1 covers the United States, Canada and several
        /// others, 7 covers Kazakhstan and Russia, and 39 covers Italy and Vatican City. 590 and
        /// 599 are also shared, so a lookup from code back to country is ambiguous. Keys must be
        /// distinct, or Add throws during type initialization. The default comparer makes lookup
        /// case-sensitive. readonly fixes only the field's reference, so the dictionary's contents
        /// can still change.
        /// </summary>
        public static readonly IDictionary<string, int> CountryPhoneCodes = new Dictionary<string, int>
            {
                // United States
                { Language.CountryList.UnitedStatesLanguageKey, 1 },
                // Canada
                { Language.CountryList.CanadaLanguageKey, 1 },
                // Afghanistan
                { Language.CountryList.AfghanistanLanguageKey, 93 },
                // Albania
                { Language.CountryList.AlbaniaLanguageKey, 355 },
                // Algeria
                { Language.CountryList.AlgeriaLanguageKey, 213 },
                // American Samoa
                { Language.CountryList.AmericanSamoaLanguageKey, 1 },
                // Andorra
                { Language.CountryList.AndorraLanguageKey, 376 },
                // Angola
                { Language.CountryList.AngolaLanguageKey, 244 },
                // Anguilla
                { Language.CountryList.AnguillaLanguageKey, 1 },
                // Antigua and Barbuda
                { Language.CountryList.AntiguaandBarbudaLanguageKey, 1 },
                // Argentina
                { Language.CountryList.ArgentinaLanguageKey, 54 },
                // Armenia
                { Language.CountryList.ArmeniaLanguageKey, 374 },
                // Aruba
                { Language.CountryList.ArubaLanguageKey, 297 },
                // Ascension Island
                { Language.CountryList.AscensionIslandLanguageKey, 247 },
                // Australia
                { Language.CountryList.AustraliaLanguageKey, 61 },
                // Austria
                { Language.CountryList.AustriaLanguageKey, 43 },
                // Azerbaijan
                { Language.CountryList.AzerbaijanLanguageKey, 994 },
                // Bahamas
                { Language.CountryList.BahamasLanguageKey, 1 },
                // Bahrain
                { Language.CountryList.BahrainLanguageKey, 973 },
                // Bangladesh
                { Language.CountryList.BangladeshLanguageKey, 880 },
                // Barbados
                { Language.CountryList.BarbadosLanguageKey, 1 },
                // Belarus
                { Language.CountryList.BelarusLanguageKey, 375 },
                // Belgium
                { Language.CountryList.BelgiumLanguageKey, 32 },
                // Belize
                { Language.CountryList.BelizeLanguageKey, 501 },
                // Benin
                { Language.CountryList.BeninLanguageKey, 229 },
                // Bermuda
                { Language.CountryList.BermudaLanguageKey, 1 },
                // Bhutan
                { Language.CountryList.BhutanLanguageKey, 975 },
                // Bolivia
                { Language.CountryList.BoliviaLanguageKey, 591 },
                // Bosnia and Herzegovina
                { Language.CountryList.BosniaandHerzegovinaLanguageKey, 387 },
                // Botswana
                { Language.CountryList.BotswanaLanguageKey, 267 },
                // Brazil
                { Language.CountryList.BrazilLanguageKey, 55 },
                // British Indian Ocean Territory
                { Language.CountryList.BritishIndianOceanTerritoryLanguageKey, 246 },
                // British Virgin Islands
                { Language.CountryList.BritishVirginIslandsLanguageKey, 1 },
                // Brunei Darussalam
                { Language.CountryList.BruneiDarussalamLanguageKey, 673 },
                // Bulgaria
                { Language.CountryList.BulgariaLanguageKey, 359 },
                // Burkina Faso
                { Language.CountryList.BurkinaFasoLanguageKey, 226 },
                // Burundi
                { Language.CountryList.BurundiLanguageKey, 257 },
                // Cambodia
                { Language.CountryList.CambodiaLanguageKey, 855 },
                // Cameroon
                { Language.CountryList.CameroonLanguageKey, 237 },
                // Cape Verde
                { Language.CountryList.CapeVerdeLanguageKey, 238 },
                // Bonaire, Sint Eustatius and Saba
                { Language.CountryList.BonaireSintEustatiusandSabaLanguageKey, 599 },
                // Cayman Islands
                { Language.CountryList.CaymanIslandsLanguageKey, 1 },
                // Central African Republic
                { Language.CountryList.CentralAfricanRepublicLanguageKey, 236 },
                // Chad
                { Language.CountryList.ChadLanguageKey, 235 },
                // Chile
                { Language.CountryList.ChileLanguageKey, 56 },
                // China
                { Language.CountryList.ChinaLanguageKey, 86 },
                // Colombia
                { Language.CountryList.ColombiaLanguageKey, 57 },
                // Comoros
                { Language.CountryList.ComorosLanguageKey, 269 },
                // Congo, Republic of the
                { Language.CountryList.CongoRepublicoftheLanguageKey, 242 },
                // Congo, The Democratic Republic of the
                { Language.CountryList.CongoTheDemocraticRepublicoftheLanguageKey, 243 },
                // Cook Islands
                { Language.CountryList.CookIslandsLanguageKey, 682 },
                // Costa Rica
                { Language.CountryList.CostaRicaLanguageKey, 506 },
                // Cote d'Ivoire
                { Language.CountryList.CoteDIvoireLanguageKey, 225 },
                // Croatia
                { Language.CountryList.CroatiaLanguageKey, 385 },
                // Cuba
                { Language.CountryList.CubaLanguageKey, 53 },
                // Curacao
                { Language.CountryList.CuracaoLanguageKey, 599 },
                // Cyprus
                { Language.CountryList.CyprusLanguageKey, 357 },
                // Czech Republic
                { Language.CountryList.CzechRepublicLanguageKey, 420 },
                // Denmark
                { Language.CountryList.DenmarkLanguageKey, 45 },
                // Djibouti
                { Language.CountryList.DjiboutiLanguageKey, 253 },
                // Dominica
                { Language.CountryList.DominicaLanguageKey, 1 },
                // Dominican Republic
                { Language.CountryList.DominicanRepublicLanguageKey, 1 },
                // Ecuador
                { Language.CountryList.EcuadorLanguageKey, 593 },
                // Egypt
                { Language.CountryList.EgyptLanguageKey, 20 },
                // El Salvador
                { Language.CountryList.ElSalvadorLanguageKey, 503 },
                // Equatorial Guinea
                { Language.CountryList.EquatorialGuineaLanguageKey, 240 },
                // Eritrea
                { Language.CountryList.EritreaLanguageKey, 291 },
                // Estonia
                { Language.CountryList.EstoniaLanguageKey, 372 },
                // Swaziland
                { Language.CountryList.SwazilandLanguageKey, 268 },
                // Ethiopia
                { Language.CountryList.EthiopiaLanguageKey, 251 },
                // Falkland Islands
                { Language.CountryList.FalklandIslandsLanguageKey, 500 },
                // Faroe Islands
                { Language.CountryList.FaroeIslandsLanguageKey, 298 },
                // Fiji
                { Language.CountryList.FijiLanguageKey, 679 },
                // Finland
                { Language.CountryList.FinlandLanguageKey, 358 },
                // France
                { Language.CountryList.FranceLanguageKey, 33 },
                // French Guiana
                { Language.CountryList.FrenchGuianaLanguageKey, 594 },
                // French Polynesia
                { Language.CountryList.FrenchPolynesiaLanguageKey, 689 },
                // Gabon
                { Language.CountryList.GabonLanguageKey, 241 },
                // Gambia
                { Language.CountryList.GambiaLanguageKey, 220 },
                // Georgia
                { Language.CountryList.GeorgiaLanguageKey, 995 },
                // Germany
                { Language.CountryList.GermanyLanguageKey, 49 },
                // Ghana
                { Language.CountryList.GhanaLanguageKey, 233 },
                // Gibraltar
                { Language.CountryList.GibraltarLanguageKey, 350 },
                // Greece
                { Language.CountryList.GreeceLanguageKey, 30 },
                // Greenland
                { Language.CountryList.GreenlandLanguageKey, 299 },
                // Grenada
                { Language.CountryList.GrenadaLanguageKey, 1 },
                // Guadeloupe
                { Language.CountryList.GuadeloupeLanguageKey, 590 },
                // Guam
                { Language.CountryList.GuamLanguageKey, 1 },
                // Guatemala
                { Language.CountryList.GuatemalaLanguageKey, 502 },
                // Guinea
                { Language.CountryList.GuineaLanguageKey, 224 },
                // Guinea-Bissau
                { Language.CountryList.GuineaBissauLanguageKey, 245 },
                // Guyana
                { Language.CountryList.GuyanaLanguageKey, 592 },
                // Haiti
                { Language.CountryList.HaitiLanguageKey, 509 },
                // Honduras
                { Language.CountryList.HondurasLanguageKey, 504 },
                // Hong Kong
                { Language.CountryList.HongKongLanguageKey, 852 },
                // Hungary
                { Language.CountryList.HungaryLanguageKey, 36 },
                // Iceland
                { Language.CountryList.IcelandLanguageKey, 354 },
                // India
                { Language.CountryList.IndiaLanguageKey, 91 },
                // Indonesia
                { Language.CountryList.IndonesiaLanguageKey, 62 },
                // Iran
                { Language.CountryList.IranLanguageKey, 98 },
                // Iraq
                { Language.CountryList.IraqLanguageKey, 964 },
                // Ireland
                { Language.CountryList.IrelandLanguageKey, 353 },
                // Israel
                { Language.CountryList.IsraelLanguageKey, 972 },
                // Italy
                { Language.CountryList.ItalyLanguageKey, 39 },
                // Jamaica
                { Language.CountryList.JamaicaLanguageKey, 1 },
                // Japan
                { Language.CountryList.JapanLanguageKey, 81 },
                // Jordan
                { Language.CountryList.JordanLanguageKey, 962 },
                // Kazakhstan
                { Language.CountryList.KazakhstanLanguageKey, 7 },
                // Kenya
                { Language.CountryList.KenyaLanguageKey, 254 },
                // Kiribati
                { Language.CountryList.KiribatiLanguageKey, 686 },
                // Kosovo
                { Language.CountryList.KosovoLanguageKey, 383 },
                // Kuwait
                { Language.CountryList.KuwaitLanguageKey, 965 },
                // Kyrgyzstan
                { Language.CountryList.KyrgyzstanLanguageKey, 996 },
                // Laos
                { Language.CountryList.LaosLanguageKey, 856 },
                // Latvia
                { Language.CountryList.LatviaLanguageKey, 371 },
                // Lebanon
                { Language.CountryList.LebanonLanguageKey, 961 },
                // Lesotho
                { Language.CountryList.LesothoLanguageKey, 266 },
                // Liberia
                { Language.CountryList.LiberiaLanguageKey, 231 },
                // Libya
                { Language.CountryList.LibyaLanguageKey, 218 },
                // Liechtenstein
                { Language.CountryList.LiechtensteinLanguageKey, 423 },
                // Lithuania
                { Language.CountryList.LithuaniaLanguageKey, 370 },
                // Luxembourg
                { Language.CountryList.LuxembourgLanguageKey, 352 },
                // Macau
                { Language.CountryList.MacauLanguageKey, 853 },
                // Madagascar
                { Language.CountryList.MadagascarLanguageKey, 261 },
                // Malawi
                { Language.CountryList.MalawiLanguageKey, 265 },
                // Malaysia
                { Language.CountryList.MalaysiaLanguageKey, 60 },
                // Maldives
                { Language.CountryList.MaldivesLanguageKey, 960 },
                // Mali
                { Language.CountryList.MaliLanguageKey, 223 },
                // Malta
                { Language.CountryList.MaltaLanguageKey, 356 },
                // Marshall Islands
                { Language.CountryList.MarshallIslandsLanguageKey, 692 },
                // Martinique
                { Language.CountryList.MartiniqueLanguageKey, 596 },
                // Mauritania
                { Language.CountryList.MauritaniaLanguageKey, 222 },
                // Mauritius
                { Language.CountryList.MauritiusLanguageKey, 230 },
                // Mexico
                { Language.CountryList.MexicoLanguageKey, 52 },
                // Micronesia, Federated
                { Language.CountryList.MicronesiaFederatedLanguageKey, 691 },
                // Moldova
                { Language.CountryList.MoldovaLanguageKey, 373 },
                // Monaco
                { Language.CountryList.MonacoLanguageKey, 377 },
                // Mongolia
                { Language.CountryList.MongoliaLanguageKey, 976 },
                // Montenegro
                { Language.CountryList.MontenegroLanguageKey, 382 },
                // Montserrat
                { Language.CountryList.MontserratLanguageKey, 1 },
                // Morocco
                { Language.CountryList.MoroccoLanguageKey, 212 },
                // Mozambique
                { Language.CountryList.MozambiqueLanguageKey, 258 },
                // Myanmar
                { Language.CountryList.MyanmarLanguageKey, 95 },
                // Namibia
                { Language.CountryList.NamibiaLanguageKey, 264 },
                // Nauru
                { Language.CountryList.NauruLanguageKey, 674 },
                // Nepal
                { Language.CountryList.NepalLanguageKey, 977 },
                // Netherlands
                { Language.CountryList.NetherlandsLanguageKey, 31 },
                // New Caledonia
                { Language.CountryList.NewCaledoniaLanguageKey, 687 },
                // New Zealand
                { Language.CountryList.NewZealandLanguageKey, 64 },
                // Nicaragua
                { Language.CountryList.NicaraguaLanguageKey, 505 },
                // Niger
                { Language.CountryList.NigerLanguageKey, 227 },
                // Nigeria
                { Language.CountryList.NigeriaLanguageKey, 234 },
                // Niue
                { Language.CountryList.NiueLanguageKey, 683 },
                // Norfolk Island
                { Language.CountryList.NorfolkIslandLanguageKey, 672 },
                // North Korea
                { Language.CountryList.NorthKoreaLanguageKey, 850 },
                // Macedonia, Republic of
                { Language.CountryList.MacedoniaRepublicofLanguageKey, 389 },
                // Northern Mariana Islands
                { Language.CountryList.NorthernMarianaIslandsLanguageKey, 1 },
                // Norway
                { Language.CountryList.NorwayLanguageKey, 47 },
                // Oman
                { Language.CountryList.OmanLanguageKey, 968 },
                // Pakistan
                { Language.CountryList.PakistanLanguageKey, 92 },
                // Palau
                { Language.CountryList.PalauLanguageKey, 680 },
                // Palestine
                { Language.CountryList.PalestineLanguageKey, 970 },
                // Panama
                { Language.CountryList.PanamaLanguageKey, 507 },
                // Papua New Guinea
                { Language.CountryList.PapuaNewGuineaLanguageKey, 675 },
                // Paraguay
                { Language.CountryList.ParaguayLanguageKey, 595 },
                // Peru
                { Language.CountryList.PeruLanguageKey, 51 },
                // Philippines
                { Language.CountryList.PhilippinesLanguageKey, 63 },
                // Poland
                { Language.CountryList.PolandLanguageKey, 48 },
                // Portugal
                { Language.CountryList.PortugalLanguageKey, 351 },
                // Puerto Rico
                { Language.CountryList.PuertoRicoLanguageKey, 1 },
                // Qatar
                { Language.CountryList.QatarLanguageKey, 974 },
                // Reunion
                { Language.CountryList.ReunionLanguageKey, 262 },
                // Romania
                { Language.CountryList.RomaniaLanguageKey, 40 },
                // Russia
                { Language.CountryList.RussiaLanguageKey, 7 },
                // Rwanda
                { Language.CountryList.RwandaLanguageKey, 250 },
                // Samoa
                { Language.CountryList.SamoaLanguageKey, 685 },
                // San Marino
                { Language.CountryList.SanMarinoLanguageKey, 378 },
                // Sao Tome and Principe
                { Language.CountryList.SaoTomeandPrincipeLanguageKey, 239 },
                // Saudi Arabia
                { Language.CountryList.SaudiArabiaLanguageKey, 966 },
                // Senegal
                { Language.CountryList.SenegalLanguageKey, 221 },
                // Serbia
                { Language.CountryList.SerbiaLanguageKey, 381 },
                // Seychelles
                { Language.CountryList.SeychellesLanguageKey, 248 },
                // Sierra Leone
                { Language.CountryList.SierraLeoneLanguageKey, 232 },
                // Singapore
                { Language.CountryList.SingaporeLanguageKey, 65 },
                // Sint Maarten
                { Language.CountryList.SintMaartenLanguageKey, 1 },
                // Slovakia
                { Language.CountryList.SlovakiaLanguageKey, 421 },
                // Slovenia
                { Language.CountryList.SloveniaLanguageKey, 386 },
                // Solomon Islands
                { Language.CountryList.SolomonIslandsLanguageKey, 677 },
                // Somalia
                { Language.CountryList.SomaliaLanguageKey, 252 },
                // South Africa
                { Language.CountryList.SouthAfricaLanguageKey, 27 },
                // South Korea
                { Language.CountryList.SouthKoreaLanguageKey, 82 },
                // South Sudan
                { Language.CountryList.SouthSudanLanguageKey, 211 },
                // Spain
                { Language.CountryList.SpainLanguageKey, 34 },
                // Sri Lanka
                { Language.CountryList.SriLankaLanguageKey, 94 },
                // Saint-Barthelemy
                { Language.CountryList.SaintBarthelemyLanguageKey, 590 },
                // Saint Helena
                { Language.CountryList.SaintHelenaLanguageKey, 290 },
                // Saint Kitts and Nevis
                { Language.CountryList.SaintKittsandNevisLanguageKey, 1 },
                // Saint Lucia
                { Language.CountryList.SaintLuciaLanguageKey, 1 },
                // Saint Martin
                { Language.CountryList.SaintMartinLanguageKey, 590 },
                // Saint Pierre and Miquelon
                { Language.CountryList.SaintPierreandMiquelonLanguageKey, 508 },
                // Saint Vincent and the Grenadines
                { Language.CountryList.SaintVincentandtheGrenadinesLanguageKey, 1 },
                // Sudan
                { Language.CountryList.SudanLanguageKey, 249 },
                // Suriname
                { Language.CountryList.SurinameLanguageKey, 597 },
                // Sweden
                { Language.CountryList.SwedenLanguageKey, 46 },
                // Switzerland
                { Language.CountryList.SwitzerlandLanguageKey, 41 },
                // Syria
                { Language.CountryList.SyriaLanguageKey, 963 },
                // Taiwan
                { Language.CountryList.TaiwanLanguageKey, 886 },
                // Tajikistan
                { Language.CountryList.TajikistanLanguageKey, 992 },
                // Tanzania
                { Language.CountryList.TanzaniaLanguageKey, 255 },
                // Thailand
                { Language.CountryList.ThailandLanguageKey, 66 },
                // East Timor (Timor-Leste)
                { Language.CountryList.EastTimorTimorLesteLanguageKey, 670 },
                // Togo
                { Language.CountryList.TogoLanguageKey, 228 },
                // Tokelau
                { Language.CountryList.TokelauLanguageKey, 690 },
                // Tonga
                { Language.CountryList.TongaLanguageKey, 676 },
                // Trinidad and Tobago
                { Language.CountryList.TrinidadandTobagoLanguageKey, 1 },
                // Tunisia
                { Language.CountryList.TunisiaLanguageKey, 216 },
                // Turkey
                { Language.CountryList.TurkeyLanguageKey, 90 },
                // Turkmenistan
                { Language.CountryList.TurkmenistanLanguageKey, 993 },
                // Turks and Caicos Islands
                { Language.CountryList.TurksandCaicosIslandsLanguageKey, 1 },
                // Tuvalu
                { Language.CountryList.TuvaluLanguageKey, 688 },
                // Uganda
                { Language.CountryList.UgandaLanguageKey, 256 },
                // Ukraine
                { Language.CountryList.UkraineLanguageKey, 380 },
                // United Arab Emirates
                { Language.CountryList.UnitedArabEmiratesLanguageKey, 971 },
                // United Kingdom
                { Language.CountryList.UnitedKingdomLanguageKey, 44 },
                // Uruguay
                { Language.CountryList.UruguayLanguageKey, 598 },
                // U.S. Virgin Islands
                { Language.CountryList.USVirginIslandsLanguageKey, 1 },
                // Uzbekistan
                { Language.CountryList.UzbekistanLanguageKey, 998 },
                // Vanuatu
                { Language.CountryList.VanuatuLanguageKey, 678 },
                // Vatican City
                { Language.CountryList.VaticanCityLanguageKey, 39 },
                // Venezuela
                { Language.CountryList.VenezuelaLanguageKey, 58 },
                // Vietnam
                { Language.CountryList.VietnamLanguageKey, 84 },
                // Wallis and Futuna
                { Language.CountryList.WallisandFutunaLanguageKey, 681 },
                // Yemen
                { Language.CountryList.YemenLanguageKey, 967 },
                // Zambia
                { Language.CountryList.ZambiaLanguageKey, 260 },
                // Zimbabwe
                { Language.CountryList.ZimbabweLanguageKey, 263 }
            };

        /// <summary>
        /// Full-name keys for the United States. It is stored as the United States value in
        /// CountryProvincesValue. Because it is an array, Add, Remove and Clear through the
        /// IList&lt;string&gt; view throw NotSupportedException, while the indexer can still
        /// overwrite elements. Its order matches USAAbbreviationStateList position by position. The
        /// trailing comma after the last element is allowed by the initializer syntax and adds
        /// nothing.
        /// </summary>
        public static readonly string[] USAStateList = new[]
            {
                // Alabama
                Language.USAStateList.AlabamaLanguageKey,
                // Alaska
                Language.USAStateList.AlaskaLanguageKey,
                // Arizona
                Language.USAStateList.ArizonaLanguageKey,
                // Arkansas
                Language.USAStateList.ArkansasLanguageKey,
                // California
                Language.USAStateList.CaliforniaLanguageKey,
                // Colorado
                Language.USAStateList.ColoradoLanguageKey,
                // Connecticut
                Language.USAStateList.ConnecticutLanguageKey,
                // Delaware
                Language.USAStateList.DelawareLanguageKey,
                // Florida
                Language.USAStateList.FloridaLanguageKey,
                // Georgia
                Language.USAStateList.GeorgiaLanguageKey,
                // Hawaii
                Language.USAStateList.HawaiiLanguageKey,
                // Idaho
                Language.USAStateList.IdahoLanguageKey,
                // Illinois
                Language.USAStateList.IllinoisLanguageKey,
                // Indiana
                Language.USAStateList.IndianaLanguageKey,
                // Iowa
                Language.USAStateList.IowaLanguageKey,
                // Kansas
                Language.USAStateList.KansasLanguageKey,
                // Kentucky
                Language.USAStateList.KentuckyLanguageKey,
                // Louisiana
                Language.USAStateList.LouisianaLanguageKey,
                // Maine
                Language.USAStateList.MaineLanguageKey,
                // Maryland
                Language.USAStateList.MarylandLanguageKey,
                // Massachusetts
                Language.USAStateList.MassachusettsLanguageKey,
                // Michigan
                Language.USAStateList.MichiganLanguageKey,
                // Minnesota
                Language.USAStateList.MinnesotaLanguageKey,
                // Mississippi
                Language.USAStateList.MississippiLanguageKey,
                // Missouri
                Language.USAStateList.MissouriLanguageKey,
                // Montana
                Language.USAStateList.MontanaLanguageKey,
                // Nebraska
                Language.USAStateList.NebraskaLanguageKey,
                // Nevada
                Language.USAStateList.NevadaLanguageKey,
                // New Hampshire
                Language.USAStateList.NewHampshireLanguageKey,
                // New Jersey
                Language.USAStateList.NewJerseyLanguageKey,
                // New Mexico
                Language.USAStateList.NewMexicoLanguageKey,
                // New York
                Language.USAStateList.NewYorkLanguageKey,
                // North Carolina
                Language.USAStateList.NorthCarolinaLanguageKey,
                // North Dakota
                Language.USAStateList.NorthDakotaLanguageKey,
                // Ohio
                Language.USAStateList.OhioLanguageKey,
                // Oklahoma
                Language.USAStateList.OklahomaLanguageKey,
                // Oregon
                Language.USAStateList.OregonLanguageKey,
                // Pennsylvania
                Language.USAStateList.PennsylvaniaLanguageKey,
                // Rhode Island
                Language.USAStateList.RhodeIslandLanguageKey,
                // South Carolina
                Language.USAStateList.SouthCarolinaLanguageKey,
                // South Dakota
                Language.USAStateList.SouthDakotaLanguageKey,
                // Tennessee
                Language.USAStateList.TennesseeLanguageKey,
                // Texas
                Language.USAStateList.TexasLanguageKey,
                // Utah
                Language.USAStateList.UtahLanguageKey,
                // Vermont
                Language.USAStateList.VermontLanguageKey,
                // Virginia
                Language.USAStateList.VirginiaLanguageKey,
                // Washington
                Language.USAStateList.WashingtonLanguageKey,
                // West Virginia
                Language.USAStateList.WestVirginiaLanguageKey,
                // Wisconsin
                Language.USAStateList.WisconsinLanguageKey,
                // Wyoming
                Language.USAStateList.WyomingLanguageKey,
            };

        /// <summary>
        /// Abbreviation keys for the United States, in the same order as USAStateList, so index i
        /// in each names the same state. It is the value for the United States in
        /// CountryAbbreviationProvincesValue. Unlike USAStateList, this is a List, so it can grow
        /// or shrink. Doing so would break the positional pairing with the fixed-length array.
        /// </summary>
        public static readonly IList<string> USAAbbreviationStateList = new List<string>
            {
                // Alabama
                Language.USAStateList.AbbreviatedAlabamaLanguageKey,
                // Alaska
                Language.USAStateList.AbbreviatedAlaskaLanguageKey,
                // Arizona
                Language.USAStateList.AbbreviatedArizonaLanguageKey,
                // Arkansas
                Language.USAStateList.AbbreviatedArkansasLanguageKey,
                // California
                Language.USAStateList.AbbreviatedCaliforniaLanguageKey,
                // Colorado
                Language.USAStateList.AbbreviatedColoradoLanguageKey,
                // Connecticut
                Language.USAStateList.AbbreviatedConnecticutLanguageKey,
                // Delaware
                Language.USAStateList.AbbreviatedDelawareLanguageKey,
                // Florida
                Language.USAStateList.AbbreviatedFloridaLanguageKey,
                // Georgia
                Language.USAStateList.AbbreviatedGeorgiaLanguageKey,
                // Hawaii
                Language.USAStateList.AbbreviatedHawaiiLanguageKey,
                // Idaho
                Language.USAStateList.AbbreviatedIdahoLanguageKey,
                // Illinois
                Language.USAStateList.AbbreviatedIllinoisLanguageKey,
                // Indiana
                Language.USAStateList.AbbreviatedIndianaLanguageKey,
                // Iowa
                Language.USAStateList.AbbreviatedIowaLanguageKey,
                // Kansas
                Language.USAStateList.AbbreviatedKansasLanguageKey,
                // Kentucky
                Language.USAStateList.AbbreviatedKentuckyLanguageKey,
                // Louisiana
                Language.USAStateList.AbbreviatedLouisianaLanguageKey,
                // Maine
                Language.USAStateList.AbbreviatedMaineLanguageKey,
                // Maryland
                Language.USAStateList.AbbreviatedMarylandLanguageKey,
                // Massachusetts
                Language.USAStateList.AbbreviatedMassachusettsLanguageKey,
                // Michigan
                Language.USAStateList.AbbreviatedMichiganLanguageKey,
                // Minnesota
                Language.USAStateList.AbbreviatedMinnesotaLanguageKey,
                // Mississippi
                Language.USAStateList.AbbreviatedMississippiLanguageKey,
                // Missouri
                Language.USAStateList.AbbreviatedMissouriLanguageKey,
                // Montana
                Language.USAStateList.AbbreviatedMontanaLanguageKey,
                // Nebraska
                Language.USAStateList.AbbreviatedNebraskaLanguageKey,
                // Nevada
                Language.USAStateList.AbbreviatedNevadaLanguageKey,
                // New Hampshire
                Language.USAStateList.AbbreviatedNewHampshireLanguageKey,
                // New Jersey
                Language.USAStateList.AbbreviatedNewJerseyLanguageKey,
                // New Mexico
                Language.USAStateList.AbbreviatedNewMexicoLanguageKey,
                // New York
                Language.USAStateList.AbbreviatedNewYorkLanguageKey,
                // North Carolina
                Language.USAStateList.AbbreviatedNorthCarolinaLanguageKey,
                // North Dakota
                Language.USAStateList.AbbreviatedNorthDakotaLanguageKey,
                // Ohio
                Language.USAStateList.AbbreviatedOhioLanguageKey,
                // Oklahoma
                Language.USAStateList.AbbreviatedOklahomaLanguageKey,
                // Oregon
                Language.USAStateList.AbbreviatedOregonLanguageKey,
                // Pennsylvania
                Language.USAStateList.AbbreviatedPennsylvaniaLanguageKey,
                // Rhode Island
                Language.USAStateList.AbbreviatedRhodeIslandLanguageKey,
                // South Carolina
                Language.USAStateList.AbbreviatedSouthCarolinaLanguageKey,
                // South Dakota
                Language.USAStateList.AbbreviatedSouthDakotaLanguageKey,
                // Tennessee
                Language.USAStateList.AbbreviatedTennesseeLanguageKey,
                // Texas
                Language.USAStateList.AbbreviatedTexasLanguageKey,
                // Utah
                Language.USAStateList.AbbreviatedUtahLanguageKey,
                // Vermont
                Language.USAStateList.AbbreviatedVermontLanguageKey,
                // Virginia
                Language.USAStateList.AbbreviatedVirginiaLanguageKey,
                // Washington
                Language.USAStateList.AbbreviatedWashingtonLanguageKey,
                // West Virginia
                Language.USAStateList.AbbreviatedWestVirginiaLanguageKey,
                // Wisconsin
                Language.USAStateList.AbbreviatedWisconsinLanguageKey,
                // Wyoming
                Language.USAStateList.AbbreviatedWyomingLanguageKey,
            };
        /// <summary>
        /// Raw abbreviation key maps to raw full-name key for each state. Neither side goes through
        /// GetString. OrdinalIgnoreCase lets a differently cased form of the same key string find
        /// the entry. Keys are compared ordinally, character by character, without culture rules.
        /// CountryProvincesDictionaryValue stores this instance under the United States.
        /// </summary>
        public static readonly IDictionary<string, string> USAStates = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                // Alabama
                { Language.USAStateList.AbbreviatedAlabamaLanguageKey, Language.USAStateList.AlabamaLanguageKey },
                // Alaska
                { Language.USAStateList.AbbreviatedAlaskaLanguageKey, Language.USAStateList.AlaskaLanguageKey },
                // Arizona
                { Language.USAStateList.AbbreviatedArizonaLanguageKey, Language.USAStateList.ArizonaLanguageKey },
                // Arkansas
                { Language.USAStateList.AbbreviatedArkansasLanguageKey, Language.USAStateList.ArkansasLanguageKey },
                // California
                { Language.USAStateList.AbbreviatedCaliforniaLanguageKey, Language.USAStateList.CaliforniaLanguageKey },
                // Colorado
                { Language.USAStateList.AbbreviatedColoradoLanguageKey, Language.USAStateList.ColoradoLanguageKey },
                // Connecticut
                { Language.USAStateList.AbbreviatedConnecticutLanguageKey, Language.USAStateList.ConnecticutLanguageKey },
                // Delaware
                { Language.USAStateList.AbbreviatedDelawareLanguageKey, Language.USAStateList.DelawareLanguageKey },
                // Florida
                { Language.USAStateList.AbbreviatedFloridaLanguageKey, Language.USAStateList.FloridaLanguageKey },
                // Georgia
                { Language.USAStateList.AbbreviatedGeorgiaLanguageKey, Language.USAStateList.GeorgiaLanguageKey },
                // Hawaii
                { Language.USAStateList.AbbreviatedHawaiiLanguageKey, Language.USAStateList.HawaiiLanguageKey },
                // Idaho
                { Language.USAStateList.AbbreviatedIdahoLanguageKey, Language.USAStateList.IdahoLanguageKey },
                // Illinois
                { Language.USAStateList.AbbreviatedIllinoisLanguageKey, Language.USAStateList.IllinoisLanguageKey },
                // Indiana
                { Language.USAStateList.AbbreviatedIndianaLanguageKey, Language.USAStateList.IndianaLanguageKey },
                // Iowa
                { Language.USAStateList.AbbreviatedIowaLanguageKey, Language.USAStateList.IowaLanguageKey },
                // Kansas
                { Language.USAStateList.AbbreviatedKansasLanguageKey, Language.USAStateList.KansasLanguageKey },
                // Kentucky
                { Language.USAStateList.AbbreviatedKentuckyLanguageKey, Language.USAStateList.KentuckyLanguageKey },
                // Louisiana
                { Language.USAStateList.AbbreviatedLouisianaLanguageKey, Language.USAStateList.LouisianaLanguageKey },
                // Maine
                { Language.USAStateList.AbbreviatedMaineLanguageKey, Language.USAStateList.MaineLanguageKey },
                // Maryland
                { Language.USAStateList.AbbreviatedMarylandLanguageKey, Language.USAStateList.MarylandLanguageKey },
                // Massachusetts
                { Language.USAStateList.AbbreviatedMassachusettsLanguageKey, Language.USAStateList.MassachusettsLanguageKey },
                // Michigan
                { Language.USAStateList.AbbreviatedMichiganLanguageKey, Language.USAStateList.MichiganLanguageKey },
                // Minnesota
                { Language.USAStateList.AbbreviatedMinnesotaLanguageKey, Language.USAStateList.MinnesotaLanguageKey },
                // Mississippi
                { Language.USAStateList.AbbreviatedMississippiLanguageKey, Language.USAStateList.MississippiLanguageKey },
                // Missouri
                { Language.USAStateList.AbbreviatedMissouriLanguageKey, Language.USAStateList.MissouriLanguageKey },
                // Montana
                { Language.USAStateList.AbbreviatedMontanaLanguageKey, Language.USAStateList.MontanaLanguageKey },
                // Nebraska
                { Language.USAStateList.AbbreviatedNebraskaLanguageKey, Language.USAStateList.NebraskaLanguageKey },
                // Nevada
                { Language.USAStateList.AbbreviatedNevadaLanguageKey, Language.USAStateList.NevadaLanguageKey },
                // New Hampshire
                { Language.USAStateList.AbbreviatedNewHampshireLanguageKey, Language.USAStateList.NewHampshireLanguageKey },
                // New Jersey
                { Language.USAStateList.AbbreviatedNewJerseyLanguageKey, Language.USAStateList.NewJerseyLanguageKey },
                // New Mexico
                { Language.USAStateList.AbbreviatedNewMexicoLanguageKey, Language.USAStateList.NewMexicoLanguageKey },
                // New York
                { Language.USAStateList.AbbreviatedNewYorkLanguageKey, Language.USAStateList.NewYorkLanguageKey },
                // North Carolina
                { Language.USAStateList.AbbreviatedNorthCarolinaLanguageKey, Language.USAStateList.NorthCarolinaLanguageKey },
                // North Dakota
                { Language.USAStateList.AbbreviatedNorthDakotaLanguageKey, Language.USAStateList.NorthDakotaLanguageKey },
                // Ohio
                { Language.USAStateList.AbbreviatedOhioLanguageKey, Language.USAStateList.OhioLanguageKey },
                // Oklahoma
                { Language.USAStateList.AbbreviatedOklahomaLanguageKey, Language.USAStateList.OklahomaLanguageKey },
                // Oregon
                { Language.USAStateList.AbbreviatedOregonLanguageKey, Language.USAStateList.OregonLanguageKey },
                // Pennsylvania
                { Language.USAStateList.AbbreviatedPennsylvaniaLanguageKey, Language.USAStateList.PennsylvaniaLanguageKey },
                // Rhode Island
                { Language.USAStateList.AbbreviatedRhodeIslandLanguageKey, Language.USAStateList.RhodeIslandLanguageKey },
                // South Carolina
                { Language.USAStateList.AbbreviatedSouthCarolinaLanguageKey, Language.USAStateList.SouthCarolinaLanguageKey },
                // South Dakota
                { Language.USAStateList.AbbreviatedSouthDakotaLanguageKey, Language.USAStateList.SouthDakotaLanguageKey },
                // Tennessee
                { Language.USAStateList.AbbreviatedTennesseeLanguageKey, Language.USAStateList.TennesseeLanguageKey },
                // Texas
                { Language.USAStateList.AbbreviatedTexasLanguageKey, Language.USAStateList.TexasLanguageKey },
                // Utah
                { Language.USAStateList.AbbreviatedUtahLanguageKey, Language.USAStateList.UtahLanguageKey },
                // Vermont
                { Language.USAStateList.AbbreviatedVermontLanguageKey, Language.USAStateList.VermontLanguageKey },
                // Virginia
                { Language.USAStateList.AbbreviatedVirginiaLanguageKey, Language.USAStateList.VirginiaLanguageKey },
                // Washington
                { Language.USAStateList.AbbreviatedWashingtonLanguageKey, Language.USAStateList.WashingtonLanguageKey },
                // West Virginia
                { Language.USAStateList.AbbreviatedWestVirginiaLanguageKey, Language.USAStateList.WestVirginiaLanguageKey },
                // Wisconsin
                { Language.USAStateList.AbbreviatedWisconsinLanguageKey, Language.USAStateList.WisconsinLanguageKey },
                // Wyoming
                { Language.USAStateList.AbbreviatedWyomingLanguageKey, Language.USAStateList.WyomingLanguageKey },
            };
        /// <summary>
        /// Full-name keys for Canada's 13 provinces and territories, in the same order as
        /// CanadaAbbreviationProvinceList. It is stored as Canada's value in CountryProvincesValue.
        /// As a List it accepts Add and Remove, which would put it out of step with the
        /// abbreviation list.
        /// </summary>
        public static readonly IList<string> CanadaProvinceList = new List<string>
            {
                // Alberta
                Language.CanadaStateList.AlbertaLanguageKey,
                // British Columbia
                Language.CanadaStateList.BritishColumbiaLanguageKey,
                // Manitoba
                Language.CanadaStateList.ManitobaLanguageKey,
                // New Brunswick
                Language.CanadaStateList.NewBrunswickLanguageKey,
                // Newfoundland and Labrador
                Language.CanadaStateList.NewfoundlandandLabradorLanguageKey,
                // Northwest Territories
                Language.CanadaStateList.NorthwestTerritoriesLanguageKey,
                // Nova Scotia
                Language.CanadaStateList.NovaScotiaLanguageKey,
                // Nunavut
                Language.CanadaStateList.NunavutLanguageKey,
                // Ontario
                Language.CanadaStateList.OntarioLanguageKey,
                // Prince Edward Island
                Language.CanadaStateList.PrinceEdwardIslandLanguageKey,
                // Quebec
                Language.CanadaStateList.QuebecLanguageKey,
                // Saskatchewan
                Language.CanadaStateList.SaskatchewanLanguageKey,
                // Yukon
                Language.CanadaStateList.YukonLanguageKey
            };
        /// <summary>
        /// Same shape as USAStates: raw abbreviation key maps to raw full-name key, matched
        /// ignoring case with ordinal rules. It has 13 entries, one per element of
        /// CanadaProvinceList, and is reached through CountryProvinceDictionary under Canada.
        /// </summary>
        public static readonly IDictionary<string, string> CanadaProvinces = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                // ALBERTA
                { Language.CanadaStateList.AbbreviatedAlbertaLanguageKey, Language.CanadaStateList.AlbertaLanguageKey },
                // BRITISH COLUMBIA
                { Language.CanadaStateList.AbbreviatedBritishColumbiaLanguageKey, Language.CanadaStateList.BritishColumbiaLanguageKey },
                // Manitoba
                { Language.CanadaStateList.AbbreviatedManitobaLanguageKey, Language.CanadaStateList.ManitobaLanguageKey },
                // NEW BRUNSWICK
                { Language.CanadaStateList.AbbreviatedNewBrunswickLanguageKey, Language.CanadaStateList.NewBrunswickLanguageKey },
                // NEWFOUNDLAND and LABRADOR
                { Language.CanadaStateList.AbbreviatedNewfoundlandandLabradorLanguageKey, Language.CanadaStateList.NewfoundlandandLabradorLanguageKey },
                // NORTHWEST TERRITORIES
                { Language.CanadaStateList.AbbreviatedNorthwestTerritoriesLanguageKey, Language.CanadaStateList.NorthwestTerritoriesLanguageKey },
                // NOVA SCOTIA
                { Language.CanadaStateList.AbbreviatedNovaScotiaLanguageKey, Language.CanadaStateList.NovaScotiaLanguageKey },
                // NUNAVUT
                { Language.CanadaStateList.AbbreviatedNunavutLanguageKey, Language.CanadaStateList.NunavutLanguageKey },
                // ONTARIO
                { Language.CanadaStateList.AbbreviatedOntarioLanguageKey, Language.CanadaStateList.OntarioLanguageKey },
                // PRINCE EDWARD ISLAND
                { Language.CanadaStateList.AbbreviatedPrinceEdwardIslandLanguageKey, Language.CanadaStateList.PrinceEdwardIslandLanguageKey },
                // QUEBEC
                { Language.CanadaStateList.AbbreviatedQuebecLanguageKey, Language.CanadaStateList.QuebecLanguageKey },
                // SASKATCHEWAN
                { Language.CanadaStateList.AbbreviatedSaskatchewanLanguageKey, Language.CanadaStateList.SaskatchewanLanguageKey },
                // YUKON
                { Language.CanadaStateList.AbbreviatedYukonLanguageKey, Language.CanadaStateList.YukonLanguageKey }
            };
        /// <summary>
        /// Abbreviation keys aligned by index with CanadaProvinceList, so position 0 is Alberta in
        /// both and position 12 is Yukon in both. Stored as Canada's value in
        /// CountryAbbreviationProvincesValue.
        /// </summary>
        public static readonly IList<string> CanadaAbbreviationProvinceList = new List<string>
            {
                // ALBERTA
                Language.CanadaStateList.AbbreviatedAlbertaLanguageKey,
                // BRITISH COLUMBIA
                Language.CanadaStateList.AbbreviatedBritishColumbiaLanguageKey,
                // Manitoba
                Language.CanadaStateList.AbbreviatedManitobaLanguageKey,
                // NEW BRUNSWICK
                Language.CanadaStateList.AbbreviatedNewBrunswickLanguageKey,
                // NEWFOUNDLAND and LABRADOR
                Language.CanadaStateList.AbbreviatedNewfoundlandandLabradorLanguageKey,
                // NORTHWEST TERRITORIES
                Language.CanadaStateList.AbbreviatedNorthwestTerritoriesLanguageKey,
                // NOVA SCOTIA
                Language.CanadaStateList.AbbreviatedNovaScotiaLanguageKey,
                // NUNAVUT
                Language.CanadaStateList.AbbreviatedNunavutLanguageKey,
                // ONTARIO
                Language.CanadaStateList.AbbreviatedOntarioLanguageKey,
                // PRINCE EDWARD ISLAND
                Language.CanadaStateList.AbbreviatedPrinceEdwardIslandLanguageKey,
                // QUEBEC
                Language.CanadaStateList.AbbreviatedQuebecLanguageKey,
                // SASKATCHEWAN
                Language.CanadaStateList.AbbreviatedSaskatchewanLanguageKey,
                // YUKON
                Language.CanadaStateList.AbbreviatedYukonLanguageKey
            };
        /// <summary>
        /// Full-name keys for 16 Australian states and territories. Australia appears only in
        /// CountryProvincesValue. It has no abbreviation list or abbreviation dictionary, so
        /// CountryAbbreviationProvinces, CountryProvinceDictionary and
        /// CountryAbbreviationProvinceDictionary have no Australia entry, and indexing them with
        /// Australia's text throws KeyNotFoundException.
        /// </summary>
        public static readonly IList<string> AustraliaStateList = new List<string>
            {
                // ASHMORE AND CARTIER ISLANDS
                Language.AustraliaStateList.AshmoreandCartierIslandsLanguageKey,
                // AUSTRALIAN ANTARCTIC TERRITORY
                Language.AustraliaStateList.AustralianAntarcticTerritoryLanguageKey,
                // AUSTRALIAN CAPITAL TERRITORY
                Language.AustraliaStateList.AustralianCapitalTerritoryLanguageKey,
                // CHRISTMAS ISLAND
                Language.AustraliaStateList.ChristmasIslandLanguageKey,
                // COCOS (KEELING) ISLANDS
                Language.AustraliaStateList.CocosKeelingIslandsLanguageKey,
                // CORAL SEA ISLANDS
                Language.AustraliaStateList.CoralSeaIslandsLanguageKey,
                // HEARD ISLAND AND MCDONALD ISLANDS
                Language.AustraliaStateList.HeardIslandandMcDonaldIslandsLanguageKey,
                // JERVIS BAY TERRITORY
                Language.AustraliaStateList.JervisBayTerritoryLanguageKey,
                // NEW SOUTH WALES
                Language.AustraliaStateList.NewSouthWalesLanguageKey,
                // NORFOLK ISLAND
                Language.AustraliaStateList.NorfolkIslandLanguageKey,
                // NORTHERN TERRITORY
                Language.AustraliaStateList.NorthernTerritoryLanguageKey,
                // QUEENSLAND
                Language.AustraliaStateList.QueenslandLanguageKey,
                // SOUTH AUSTRALIA
                Language.AustraliaStateList.SouthAustraliaLanguageKey,
                // TASMANIA
                Language.AustraliaStateList.TasmaniaLanguageKey,
                // VICTORIA
                Language.AustraliaStateList.VictoriaLanguageKey,
                // WESTERN AUSTRALIA
                Language.AustraliaStateList.WesternAustraliaLanguageKey,
            };
        /// <summary>
        /// Ten New Zealand region keys, used only as New Zealand's value in CountryProvincesValue.
        /// As with Australia, no abbreviation table exists, so the three abbreviation-based country
        /// tables have no New Zealand entry.
        /// </summary>
        public static readonly IList<string> NewZealandProvinceList = new List<string>
            {
                // CENTRAL
                Language.NewZealandProvinceList.CentralLanguageKey,
                // CHATHAM ISLANDS
                Language.NewZealandProvinceList.ChathamislandsLanguageKey,
                // Northland
                Language.NewZealandProvinceList.NorthlandLanguageKey,
                // OTAGO
                Language.NewZealandProvinceList.OtagoLanguageKey,
                // South Island
                Language.NewZealandProvinceList.SouthislandLanguageKey,
                // SOUTHLAND
                Language.NewZealandProvinceList.SouthlandLanguageKey,
                // Taranaki
                Language.NewZealandProvinceList.TaranakiLanguageKey,
                // Valley
                Language.NewZealandProvinceList.ValleyLanguageKey,
                // West Coast
                Language.NewZealandProvinceList.WestCoastLanguageKey,
                // Wellington
                Language.NewZealandProvinceList.WellingtonLanguageKey,
            };

        /// <summary>
        /// Region keys for the United Kingdom, used only as its value in CountryProvincesValue,
        /// with no abbreviation counterpart. The sequence is exactly as written and is not sorted
        /// across the whole list. A consumer that needs sorted output must sort it itself. List
        /// accepts a repeated key, which is then returned once per occurrence on enumeration, while
        /// Contains still reports true.
        /// </summary>
        public static readonly IList<string> UnitedKingdomProvinceList = new List<string>
            {
                // Aberdeenshire
                Language.UnitedKingdomProvinceList.AberdeenshireLanguageKey,
                // Anglesey
                Language.UnitedKingdomProvinceList.AngleseyLanguageKey,
                // Bedfordshire
                Language.UnitedKingdomProvinceList.BedfordshireLanguageKey,
                // Bristol
                Language.UnitedKingdomProvinceList.BristolLanguageKey,
                // Buckinghamshire
                Language.UnitedKingdomProvinceList.BuckinghamshireLanguageKey,
                // Cambridgeshire
                Language.UnitedKingdomProvinceList.CambridgeshireLanguageKey,
                // Cheshire
                Language.UnitedKingdomProvinceList.CheshireLanguageKey,
                // Cornwall
                Language.UnitedKingdomProvinceList.CornwallLanguageKey,
                // County Londonderry
                Language.UnitedKingdomProvinceList.CountyLondonderryLanguageKey,
                // Cumbria
                Language.UnitedKingdomProvinceList.CumbriaLanguageKey,
                // Derbyshire
                Language.UnitedKingdomProvinceList.DerbyshireLanguageKey,
                // Devon
                Language.UnitedKingdomProvinceList.DevonLanguageKey,
                // Dorset
                Language.UnitedKingdomProvinceList.DorsetLanguageKey,
                // County Durham
                Language.UnitedKingdomProvinceList.CountyDurhamLanguageKey,
                // East Riding of Yorkshire
                Language.UnitedKingdomProvinceList.EastRidingofYorkshireLanguageKey,
                // East Sussex
                Language.UnitedKingdomProvinceList.EastSussexLanguageKey,
                // Essex
                Language.UnitedKingdomProvinceList.EssexLanguageKey,
                // Fermanagh
                Language.UnitedKingdomProvinceList.FermanaghLanguageKey,
                // Gloucestershire
                Language.UnitedKingdomProvinceList.GloucestershireLanguageKey,
                // Hampshire
                Language.UnitedKingdomProvinceList.HampshireLanguageKey,
                // Herefordshire
                Language.UnitedKingdomProvinceList.HerefordshireLanguageKey,
                // Hertfordshire
                Language.UnitedKingdomProvinceList.HertfordshireLanguageKey,
                // Isle of Man
                Language.UnitedKingdomProvinceList.IleofManLanguageKey,
                // Isle of Wight
                Language.UnitedKingdomProvinceList.IleofWightLanguageKey,
                // Isles of Scilly
                Language.UnitedKingdomProvinceList.IlesofSciliyLanguageKey,
                // Kent
                Language.UnitedKingdomProvinceList.KentLanguageKey,
                // Lancashire
                Language.UnitedKingdomProvinceList.LancashireLanguageKey,
                // Leicestershire
                Language.UnitedKingdomProvinceList.LeicestershireLanguageKey,
                // Lincolnshire
                Language.UnitedKingdomProvinceList.LincolnshireLanguageKey,
                // Lothian
                Language.UnitedKingdomProvinceList.LothianLanguageKey,
                // County London
                Language.UnitedKingdomProvinceList.CountyLondonLanguageKey,
                // Merseyside
                Language.UnitedKingdomProvinceList.MerseysideLanguageKey,
                // Middlesex
                Language.UnitedKingdomProvinceList.MiddlesexLanguageKey,
                // Norfolk
                Language.UnitedKingdomProvinceList.NorfolkLanguageKey,
                // North Yorkshire
                Language.UnitedKingdomProvinceList.NorthYorkshireLanguageKey,
                // Northamptonshire
                Language.UnitedKingdomProvinceList.NorthamptonshireLanguageKey,
                // Northumberland
                Language.UnitedKingdomProvinceList.NorthumberlandLanguageKey,
                // Nottinghamshire
                Language.UnitedKingdomProvinceList.NottinghamshireLanguageKey,
                // Oxfordshire
                Language.UnitedKingdomProvinceList.OxfordshireLanguageKey,
                // Rutland
                Language.UnitedKingdomProvinceList.RutlandLanguageKey,
                // Shropshire
                Language.UnitedKingdomProvinceList.ShropshireLanguageKey,
                // Somerset
                Language.UnitedKingdomProvinceList.SomersetLanguageKey,
                // South Yorkshire
                Language.UnitedKingdomProvinceList.SouthYorkshireLanguageKey,
                // Staffordshire
                Language.UnitedKingdomProvinceList.StaffordshireLanguageKey,
                // Strathclyde
                Language.UnitedKingdomProvinceList.StrathclydeLanguageKey,
                // Suffolk
                Language.UnitedKingdomProvinceList.SuffolkLanguageKey,
                // Surrey
                Language.UnitedKingdomProvinceList.SurreyLanguageKey,
                // Tyne and Wear
                Language.UnitedKingdomProvinceList.TyneandWearLanguageKey,
                // Tyrone
                Language.UnitedKingdomProvinceList.TyroneLanguageKey,
                // Warwickshire
                Language.UnitedKingdomProvinceList.WarwickshireLanguageKey,
                // West Midlands
                Language.UnitedKingdomProvinceList.WestMidlandsLanguageKey,
                // West Sussex
                Language.UnitedKingdomProvinceList.WestSussexLanguageKey,
                // West Yorkshire
                Language.UnitedKingdomProvinceList.WestYorkshireLanguageKey,
                // Wiltshire
                Language.UnitedKingdomProvinceList.WiltshireLanguageKey,
                // Worcestershire
                Language.UnitedKingdomProvinceList.WorcestershireLanguageKey,
                // East Lothian
                Language.UnitedKingdomProvinceList.EastLothianLanguageKey,
                // Midlothian
                Language.UnitedKingdomProvinceList.MidlothianLanguageKey,
                // West Lothian
                Language.UnitedKingdomProvinceList.WestLothianLanguageKey,
                // Borders
                Language.UnitedKingdomProvinceList.BordersLanguageKey,
                // Gwent
                Language.UnitedKingdomProvinceList.GwentLanguageKey,
                // Central
                Language.UnitedKingdomProvinceList.CentralLanguageKey,
                // Fife
                Language.UnitedKingdomProvinceList.FifeLanguageKey,
                // Dumfried and Galloway
                Language.UnitedKingdomProvinceList.DumfriedandGallowayLanguageKey,
                // Dyfed
                Language.UnitedKingdomProvinceList.DyfedLanguageKey,
                // Gywnedd
                Language.UnitedKingdomProvinceList.GywneddLanguageKey,
                // Clwyd
                Language.UnitedKingdomProvinceList.ClwydLanguageKey,
                // Conway
                Language.UnitedKingdomProvinceList.ConwayLanguageKey,
                // Ceredigion
                Language.UnitedKingdomProvinceList.CeredigionLanguageKey,
                // Mid Bedfordshire
                Language.UnitedKingdomProvinceList.MidBedfordshireLanguageKey,
                // Powys
                Language.UnitedKingdomProvinceList.PowysLanguageKey,
                // Aberdeen
                Language.UnitedKingdomProvinceList.AberdeenLanguageKey,
                // Adjungbilly
                Language.UnitedKingdomProvinceList.AdjungbillyLanguageKey,
                // Angus
                Language.UnitedKingdomProvinceList.AngusLanguageKey,
                // Antrim
                Language.UnitedKingdomProvinceList.AntrimLanguageKey,
                // Argyll and Bute
                Language.UnitedKingdomProvinceList.ArgyIIandButeLanguageKey,
                // Armagh
                Language.UnitedKingdomProvinceList.ArmaghLanguageKey,
                // West Berkshire
                Language.UnitedKingdomProvinceList.WestBerkshireLanguageKey,
                // North Somerset
                Language.UnitedKingdomProvinceList.NorthSomersetLanguageKey,
                // Avon
                Language.UnitedKingdomProvinceList.AvonLanguageKey,
                // Baldwins
                Language.UnitedKingdomProvinceList.BaldwinsLanguageKey,
                // Ballarat
                Language.UnitedKingdomProvinceList.BallaratLanguageKey,
                // Ballina
                Language.UnitedKingdomProvinceList.BallinaLanguageKey,
                // Ballyroney
                Language.UnitedKingdomProvinceList.BallyroneyLanguageKey,
                // Basingstoke and Deane
                Language.UnitedKingdomProvinceList.BasingstokeandDeaneLanguageKey,
                // Anglesea
                Language.UnitedKingdomProvinceList.AngleseaLanguageKey,
                // Augherim
                Language.UnitedKingdomProvinceList.AugherimLanguageKey,
                // Aughnacloy
                Language.UnitedKingdomProvinceList.AughnacloyLanguageKey,
                // Aylesbury Vale
                Language.UnitedKingdomProvinceList.AylesburyValeLanguageKey,
                // Banbridge
                Language.UnitedKingdomProvinceList.BanbridgeLanguageKey,
                // Banbury
                Language.UnitedKingdomProvinceList.BanburyLanguageKey,
                // Bannymon
                Language.UnitedKingdomProvinceList.BannymonLanguageKey,
                // Banyule
                Language.UnitedKingdomProvinceList.BanyuleLanguageKey,
                // Bardi
                Language.UnitedKingdomProvinceList.BardiLanguageKey,
                // Barnet
                Language.UnitedKingdomProvinceList.BarnetLanguageKey,
                // Barwon
                Language.UnitedKingdomProvinceList.BarwonLanguageKey,
                // Basildon
                Language.UnitedKingdomProvinceList.BasildonLanguageKey,
                // Basin
                Language.UnitedKingdomProvinceList.BasinLanguageKey,
                // Bass
                Language.UnitedKingdomProvinceList.BassLanguageKey,
                // Bath and North East Somerset
                Language.UnitedKingdomProvinceList.BathandNorthEastSomersetLanguageKey,
                // Bathgate
                Language.UnitedKingdomProvinceList.BathgateLanguageKey,
                // Bathurst
                Language.UnitedKingdomProvinceList.BathurstLanguageKey,
                // BayLands
                Language.UnitedKingdomProvinceList.BayLandsLanguageKey,
                // Bega
                Language.UnitedKingdomProvinceList.BegaLanguageKey,
                // Belaford
                Language.UnitedKingdomProvinceList.BelafordLanguageKey,
                // Belarbra
                Language.UnitedKingdomProvinceList.BelarbraLanguageKey,
                // Belfield
                Language.UnitedKingdomProvinceList.BelfieldLanguageKey,
                // Belfast
                Language.UnitedKingdomProvinceList.BelfastLanguageKey,
                // Bellarine
                Language.UnitedKingdomProvinceList.BellarineLanguageKey,
                // Benalla
                Language.UnitedKingdomProvinceList.BenallaLanguageKey,
                // Berkshire
                Language.UnitedKingdomProvinceList.BerkshireLanguageKey,
                // Berwick
                Language.UnitedKingdomProvinceList.BerwickLanguageKey,
                // Big Plains
                Language.UnitedKingdomProvinceList.BigPlainsLanguageKey,
                // Birkins
                Language.UnitedKingdomProvinceList.BirkinsLanguageKey,
                // Bishopstown
                Language.UnitedKingdomProvinceList.BishopstownLanguageKey,
                // Bland
                Language.UnitedKingdomProvinceList.BlandLanguageKey,
                // Blayney
                Language.UnitedKingdomProvinceList.BlayneyLanguageKey,
                // Bloomfield
                Language.UnitedKingdomProvinceList.BloomfieldLanguageKey,
                // Bogan
                Language.UnitedKingdomProvinceList.BoganLanguageKey,
                // Bolton
                Language.UnitedKingdomProvinceList.BoltonLanguageKey,
                // Bourke
                Language.UnitedKingdomProvinceList.BourkeLanguageKey,
                // Bournemouth
                Language.UnitedKingdomProvinceList.BournemouthLanguageKey,
                // Boyup Brook
                Language.UnitedKingdomProvinceList.BoyupBrookLanguageKey,
                // Bowen
                Language.UnitedKingdomProvinceList.BowenLanguageKey,
                // Bracknell Forest
                Language.UnitedKingdomProvinceList.BracknellForestLanguageKey,
                // Brisbane
                Language.UnitedKingdomProvinceList.BrisbaneLanguageKey,
                // Broken Hill City
                Language.UnitedKingdomProvinceList.BrokenHillCityLanguageKey,
                // Broome
                Language.UnitedKingdomProvinceList.BroomeLanguageKey,
                // Broulee
                Language.UnitedKingdomProvinceList.BrouleeLanguageKey,
                // Brown Plains
                Language.UnitedKingdomProvinceList.BrownPlainsLanguageKey,
                // Brunswick
                Language.UnitedKingdomProvinceList.BrunswickLanguageKey,
                // Buckman
                Language.UnitedKingdomProvinceList.BuckmanLanguageKey,
                // Budgewoi
                Language.UnitedKingdomProvinceList.BudgewoiLanguageKey,
                // Bulahdelah
                Language.UnitedKingdomProvinceList.BulahdelahLanguageKey,
                // Bunbury
                Language.UnitedKingdomProvinceList.BunburyLanguageKey,
                // Bunnan
                Language.UnitedKingdomProvinceList.BunnanLanguageKey,
                // Burnie
                Language.UnitedKingdomProvinceList.BurnieLanguageKey,
                // Burwood
                Language.UnitedKingdomProvinceList.BurwoodLanguageKey,
                // Calder
                Language.UnitedKingdomProvinceList.CalderLanguageKey,
                // Cooma-Monaro
                Language.UnitedKingdomProvinceList.CoomaMonaroLanguageKey,
                // Corangamite
                Language.UnitedKingdomProvinceList.CorangamiteLanguageKey,
                // Coranlea
                Language.UnitedKingdomProvinceList.CoranleaLanguageKey,
                // Coranna
                Language.UnitedKingdomProvinceList.CorannaLanguageKey,
                // Corio
                Language.UnitedKingdomProvinceList.CorioLanguageKey,
                // Coronation
                Language.UnitedKingdomProvinceList.CoronationLanguageKey,
                // Cootamundra
                Language.UnitedKingdomProvinceList.CootamundraLanguageKey,
                // Corowa
                Language.UnitedKingdomProvinceList.CorowaLanguageKey,
                // Cudgegong
                Language.UnitedKingdomProvinceList.CudgegongLanguageKey,
                // Cummeragunja
                Language.UnitedKingdomProvinceList.CummeragunjaLanguageKey,
                // Dalby
                Language.UnitedKingdomProvinceList.DalbyLanguageKey,
                // Dalgety
                Language.UnitedKingdomProvinceList.DalgetyLanguageKey,
                // Dalrymple
                Language.UnitedKingdomProvinceList.DalrympleLanguageKey,
                // Dardanup
                Language.UnitedKingdomProvinceList.DardanupLanguageKey,
                // Darling Walter
                Language.UnitedKingdomProvinceList.DarlingWalterLanguageKey,
                // Darlington
                Language.UnitedKingdomProvinceList.DarlingtonLanguageKey,
                // Darwin
                Language.UnitedKingdomProvinceList.DarwinLanguageKey,
                // Dawes
                Language.UnitedKingdomProvinceList.DawesLanguageKey,
                // Denmark
                Language.UnitedKingdomProvinceList.DenmarkLanguageKey,
                // Denovill
                Language.UnitedKingdomProvinceList.DenovillLanguageKey,
                // Derby
                Language.UnitedKingdomProvinceList.DerbyLanguageKey,
                // Derwent
                Language.UnitedKingdomProvinceList.DerwentLanguageKey,
                // Devonport
                Language.UnitedKingdomProvinceList.DevonportLanguageKey,
                // Diamantina
                Language.UnitedKingdomProvinceList.DiamantinaLanguageKey,
                // Diggers
                Language.UnitedKingdomProvinceList.DiggersLanguageKey,
                // Dorrigo
                Language.UnitedKingdomProvinceList.DorrigoLanguageKey,
                // Downs
                Language.UnitedKingdomProvinceList.DownsLanguageKey,
                // Drummond
                Language.UnitedKingdomProvinceList.DrummondLanguageKey,
                // Dufferin
                Language.UnitedKingdomProvinceList.DufferinLanguageKey,
                // Dunedoo
                Language.UnitedKingdomProvinceList.DunedooLanguageKey,
                // Durack
                Language.UnitedKingdomProvinceList.DurackLanguageKey,
                // Dural
                Language.UnitedKingdomProvinceList.DuralLanguageKey,
                // East Arnhem
                Language.UnitedKingdomProvinceList.EastArnhemLanguageKey,
                // East Devon
                Language.UnitedKingdomProvinceList.EastDevonLanguageKey,
                // East Kimberley
                Language.UnitedKingdomProvinceList.EastKimberleyLanguageKey,
                // East Yost
                Language.UnitedKingdomProvinceList.EastYostLanguageKey,
                // Echuca
                Language.UnitedKingdomProvinceList.EchucaLanguageKey,
                // Edith Cowan
                Language.UnitedKingdomProvinceList.EdithCowanLanguageKey,
                // Eidsvold
                Language.UnitedKingdomProvinceList.EidsvoldLanguageKey,
                // Emerald
                Language.UnitedKingdomProvinceList.EmeraldLanguageKey,
                // Esk
                Language.UnitedKingdomProvinceList.EskLanguageKey,
                // Fishers
                Language.UnitedKingdomProvinceList.FishersLanguageKey,
                // FitzGibbon
                Language.UnitedKingdomProvinceList.FitzGibbonLanguageKey,
                // Flinders
                Language.UnitedKingdomProvinceList.FlindersLanguageKey,
                // Foley
                Language.UnitedKingdomProvinceList.FoleyLanguageKey,
                // Gascoyne
                Language.UnitedKingdomProvinceList.GascoyneLanguageKey,
                // Geschen
                Language.UnitedKingdomProvinceList.GeschenLanguageKey,
                // Gingin
                Language.UnitedKingdomProvinceList.GinginLanguageKey,
                // Gladstone
                Language.UnitedKingdomProvinceList.GladstoneLanguageKey,
                // Glenelg
                Language.UnitedKingdomProvinceList.GlenelgLanguageKey,
                // Gloucester
                Language.UnitedKingdomProvinceList.GloucesterLanguageKey,
                // Goschen
                Language.UnitedKingdomProvinceList.GoschenLanguageKey,
                // Gosford
                Language.UnitedKingdomProvinceList.GosfordLanguageKey,
                // Goulburn-Murray
                Language.UnitedKingdomProvinceList.GoulburnMurrayLanguageKey,
                // Grafton
                Language.UnitedKingdomProvinceList.GraftonLanguageKey,
                // Granard
                Language.UnitedKingdomProvinceList.GranardLanguageKey,
                // Greenock
                Language.UnitedKingdomProvinceList.GreenockLanguageKey,
                // Gregadoe
                Language.UnitedKingdomProvinceList.GregadoeLanguageKey,
                // Griffin
                Language.UnitedKingdomProvinceList.GriffinLanguageKey,
                // Gympie
                Language.UnitedKingdomProvinceList.GympieLanguageKey,
                // Hawley
                Language.UnitedKingdomProvinceList.HawleyLanguageKey,
                // Hempstead
                Language.UnitedKingdomProvinceList.HempsteadLanguageKey,
                // Hencart
                Language.UnitedKingdomProvinceList.HencartLanguageKey,
                // Hendon
                Language.UnitedKingdomProvinceList.HendonLanguageKey,
                // Hillman
                Language.UnitedKingdomProvinceList.HillmanLanguageKey,
                // Hilton
                Language.UnitedKingdomProvinceList.HiltonLanguageKey,
                // Hobart
                Language.UnitedKingdomProvinceList.HobartLanguageKey,
                // Holcom
                Language.UnitedKingdomProvinceList.HolcomLanguageKey,
                // Hornsby
                Language.UnitedKingdomProvinceList.HornsbyLanguageKey,
                // Huon Valley
                Language.UnitedKingdomProvinceList.HuonValleyLanguageKey,
                // Hutt
                Language.UnitedKingdomProvinceList.HuttLanguageKey,
                // Indooroopilly
                Language.UnitedKingdomProvinceList.IndooroopillyLanguageKey,
                // Jamison
                Language.UnitedKingdomProvinceList.JamisonLanguageKey,
                // Joamieson
                Language.UnitedKingdomProvinceList.JoamiesonLanguageKey,
                // Jondaryan
                Language.UnitedKingdomProvinceList.JondaryanLanguageKey,
                // Jugiong
                Language.UnitedKingdomProvinceList.JugiongLanguageKey,
                // Kalamunda
                Language.UnitedKingdomProvinceList.KalamundaLanguageKey,
                // Kilmore
                Language.UnitedKingdomProvinceList.KilmoreLanguageKey,
                // Kimba
                Language.UnitedKingdomProvinceList.KimbaLanguageKey,
                // King Parrot
                Language.UnitedKingdomProvinceList.KingParrotLanguageKey,
                // Kojonup
                Language.UnitedKingdomProvinceList.KojonupLanguageKey,
                // Kwinana
                Language.UnitedKingdomProvinceList.KwinanaLanguageKey,
                // Lang Lang
                Language.UnitedKingdomProvinceList.LangLangLanguageKey,
                // Latrobe Valley
                Language.UnitedKingdomProvinceList.LatrobeValleyLanguageKey,
                // Lavington
                Language.UnitedKingdomProvinceList.LavingtonLanguageKey,
                // Leighton
                Language.UnitedKingdomProvinceList.LeightonLanguageKey,
                // Lismore
                Language.UnitedKingdomProvinceList.LismoreLanguageKey,
                // Little Plains
                Language.UnitedKingdomProvinceList.LittlePlainsLanguageKey,
                // Llandudno
                Language.UnitedKingdomProvinceList.LlandudnoLanguageKey,
                // Llewellyn
                Language.UnitedKingdomProvinceList.LlewellynLanguageKey,
                // Loch Garry
                Language.UnitedKingdomProvinceList.LochGarryLanguageKey,
                // Loddon
                Language.UnitedKingdomProvinceList.LoddonLanguageKey,
                // Logan
                Language.UnitedKingdomProvinceList.LoganLanguageKey,
                // London
                Language.UnitedKingdomProvinceList.LondonLanguageKey,
                // Longreach
                Language.UnitedKingdomProvinceList.LongreachLanguageKey,
                // Longwood
                Language.UnitedKingdomProvinceList.LongwoodLanguageKey,
                // Loxton
                Language.UnitedKingdomProvinceList.LoxtonLanguageKey,
                // Lynch
                Language.UnitedKingdomProvinceList.LynchLanguageKey,
                // Lyons
                Language.UnitedKingdomProvinceList.LyonsLanguageKey,
                // Macoun
                Language.UnitedKingdomProvinceList.MacounLanguageKey,
                // Malvern
                Language.UnitedKingdomProvinceList.MalvernLanguageKey,
                // Manchester
                Language.UnitedKingdomProvinceList.ManchesterLanguageKey,
                // Mandowa
                Language.UnitedKingdomProvinceList.MandowaLanguageKey,
                // Mandurang
                Language.UnitedKingdomProvinceList.MandurangLanguageKey,
                // Manning
                Language.UnitedKingdomProvinceList.ManningLanguageKey,
                // Maroondah
                Language.UnitedKingdomProvinceList.MaroondahLanguageKey,
                // Mawarra
                Language.UnitedKingdomProvinceList.MawarraLanguageKey,
                // Melboin
                Language.UnitedKingdomProvinceList.MelboinLanguageKey,
                // Melton
                Language.UnitedKingdomProvinceList.MeltonLanguageKey,
                // Merredin
                Language.UnitedKingdomProvinceList.MerredinLanguageKey,
                // Michelago
                Language.UnitedKingdomProvinceList.MichelagoLanguageKey,
                // Midland
                Language.UnitedKingdomProvinceList.MidlandLanguageKey,
                // Midwest
                Language.UnitedKingdomProvinceList.MidwestLanguageKey,
                // Millard
                Language.UnitedKingdomProvinceList.MillardLanguageKey,
                // Miller
                Language.UnitedKingdomProvinceList.MillerLanguageKey,
                // Milne Bay
                Language.UnitedKingdomProvinceList.MilneBayLanguageKey,
                // Milton-Ulladulla
                Language.UnitedKingdomProvinceList.MiltonUlladullaLanguageKey,
                // Milya
                Language.UnitedKingdomProvinceList.MilyaLanguageKey,
                // Mingo
                Language.UnitedKingdomProvinceList.MingoLanguageKey,
                // Minto
                Language.UnitedKingdomProvinceList.MintoLanguageKey,
                // Mirrool
                Language.UnitedKingdomProvinceList.MirroolLanguageKey,
                // Mirta
                Language.UnitedKingdomProvinceList.MirtaLanguageKey,
                // Mittagong
                Language.UnitedKingdomProvinceList.MittagongLanguageKey,
                // Molonglo
                Language.UnitedKingdomProvinceList.MolongloLanguageKey,
                // Monash
                Language.UnitedKingdomProvinceList.MonashLanguageKey,
                // Monteagle
                Language.UnitedKingdomProvinceList.MonteagleLanguageKey,
                // Moree City
                Language.UnitedKingdomProvinceList.MoreeCityLanguageKey,
                // Mornington Peninsula
                Language.UnitedKingdomProvinceList.MorningtonPeninsulaLanguageKey,
                // Mulwaree
                Language.UnitedKingdomProvinceList.MulwareeLanguageKey,
                // Muirhead
                Language.UnitedKingdomProvinceList.MuirheadLanguageKey,
                // Murchison
                Language.UnitedKingdomProvinceList.MurchisonLanguageKey,
                // Mundaring
                Language.UnitedKingdomProvinceList.MundaringLanguageKey,
                // Mundubbera
                Language.UnitedKingdomProvinceList.MundubberaLanguageKey,
                // Mundi Mundi
                Language.UnitedKingdomProvinceList.MundiMundiLanguageKey,
                // Murray
                Language.UnitedKingdomProvinceList.MurrayLanguageKey,
                // Murrumbidgee
                Language.UnitedKingdomProvinceList.MurrumbidgeeLanguageKey,
                // Mustang
                Language.UnitedKingdomProvinceList.MustangLanguageKey,
                // Myalup
                Language.UnitedKingdomProvinceList.MyalupLanguageKey,
                // Nanango
                Language.UnitedKingdomProvinceList.NanangoLanguageKey,
                // Nannine
                Language.UnitedKingdomProvinceList.NannineLanguageKey,
                // Narembeen
                Language.UnitedKingdomProvinceList.NarembeenLanguageKey,
                // Narrogin
                Language.UnitedKingdomProvinceList.NarroginLanguageKey,
                // Narvrock
                Language.UnitedKingdomProvinceList.NarvrockLanguageKey,
                // Newcastle
                Language.UnitedKingdomProvinceList.NewcastleLanguageKey,
                // Newdegate
                Language.UnitedKingdomProvinceList.NewdegateLanguageKey,
                // Newport
                Language.UnitedKingdomProvinceList.NewportLanguageKey,
                // Newton
                Language.UnitedKingdomProvinceList.NewtonLanguageKey,
                // Newtown
                Language.UnitedKingdomProvinceList.NewtownLanguageKey,
                // Ngunnawal
                Language.UnitedKingdomProvinceList.NgunnawalLanguageKey,
                // North Sydney
                Language.UnitedKingdomProvinceList.NorthsydneyLanguageKey,
                // Nickol
                Language.UnitedKingdomProvinceList.NickolLanguageKey,
                // Nimmitabel
                Language.UnitedKingdomProvinceList.NimmitabelLanguageKey,
                // Nindigully
                Language.UnitedKingdomProvinceList.NindigullyLanguageKey,
                // Norseman
                Language.UnitedKingdomProvinceList.NormanLanguageKey,
                // North Burnett
                Language.UnitedKingdomProvinceList.NorthBurnettLanguageKey,
                // Northumberland
                Language.UnitedKingdomProvinceList.NorthumberlandLanguageKey,
                // Numerella
                Language.UnitedKingdomProvinceList.NumereillaLanguageKey,
                // O'Connell
                Language.UnitedKingdomProvinceList.OConnellLanguageKey,
                // O'Connor
                Language.UnitedKingdomProvinceList.OConnorLanguageKey,
                // Oakey Creek
                Language.UnitedKingdomProvinceList.OakeyCreekLanguageKey,
                // Oakleigh
                Language.UnitedKingdomProvinceList.OakleighLanguageKey,
                // Old Pambula
                Language.UnitedKingdomProvinceList.OldPambulaLanguageKey,
                // Parkes
                Language.UnitedKingdomProvinceList.ParkesLanguageKey,
                // Peel
                Language.UnitedKingdomProvinceList.PeelLanguageKey,
                // Penrith
                Language.UnitedKingdomProvinceList.PenrithLanguageKey,
                // Porepunkah
                Language.UnitedKingdomProvinceList.PorepunkahLanguageKey,
                // Porretta
                Language.UnitedKingdomProvinceList.PorrettaLanguageKey,
                // Port Phillip
                Language.UnitedKingdomProvinceList.PortPhillipLanguageKey,
                // Quilgay
                Language.UnitedKingdomProvinceList.QuilgayLanguageKey,
                // Rockhampton
                Language.UnitedKingdomProvinceList.RockhamptonLanguageKey,
                // Sampson
                Language.UnitedKingdomProvinceList.SampsonLanguageKey,
                // Scarborough
                Language.UnitedKingdomProvinceList.ScarboroughLanguageKey,
                // Stirling
                Language.UnitedKingdomProvinceList.StirlingLanguageKey,
                // Torrens
                Language.UnitedKingdomProvinceList.TorrensLanguageKey,
                // Velde
                Language.UnitedKingdomProvinceList.VeldeLanguageKey,
                // Warren-Gnowangerup
                Language.UnitedKingdomProvinceList.WarrenGnowangerupLanguageKey,
                // Wallace
                Language.UnitedKingdomProvinceList.WallaceLanguageKey,
                // Wallis
                Language.UnitedKingdomProvinceList.WallisLanguageKey,
                // Weegard
                Language.UnitedKingdomProvinceList.WeegardLanguageKey,
                // Yelanga
                Language.UnitedKingdomProvinceList.YelangaLanguageKey};

        /// <summary>
        /// Keys are the GetString text of each full state name; values are raw abbreviation keys.
        /// GetString runs once per entry during type initialization, so the stored texts are
        /// whatever it returned at that moment and later changes in its output are not reflected.
        /// The default comparer makes lookups exact and case-sensitive, unlike USAStates. If
        /// GetString returned identical text for two states, Add would throw and the type would
        /// fail to initialize.
        /// </summary>
        private static readonly IDictionary<string, string> USAAbbreviationStatesValue = new Dictionary<string, string>
            {
                // Alabama
                { LanguageService.GetString(Language.USAStateList.AlabamaLanguageKey), Language.USAStateList.AbbreviatedAlabamaLanguageKey },
                // Alaska
                { LanguageService.GetString(Language.USAStateList.AlaskaLanguageKey), Language.USAStateList.AbbreviatedAlaskaLanguageKey },
                // Arizona
                { LanguageService.GetString(Language.USAStateList.ArizonaLanguageKey), Language.USAStateList.AbbreviatedArizonaLanguageKey },
                // Arkansas
                { LanguageService.GetString(Language.USAStateList.ArkansasLanguageKey), Language.USAStateList.AbbreviatedArkansasLanguageKey },
                // California
                { LanguageService.GetString(Language.USAStateList.CaliforniaLanguageKey), Language.USAStateList.AbbreviatedCaliforniaLanguageKey },
                // Colorado
                { LanguageService.GetString(Language.USAStateList.ColoradoLanguageKey), Language.USAStateList.AbbreviatedColoradoLanguageKey },
                // Connecticut
                { LanguageService.GetString(Language.USAStateList.ConnecticutLanguageKey), Language.USAStateList.AbbreviatedConnecticutLanguageKey },
                // Delaware
                { LanguageService.GetString(Language.USAStateList.DelawareLanguageKey), Language.USAStateList.AbbreviatedDelawareLanguageKey },
                // Florida
                { LanguageService.GetString(Language.USAStateList.FloridaLanguageKey), Language.USAStateList.AbbreviatedFloridaLanguageKey },
                // Georgia
                { LanguageService.GetString(Language.USAStateList.GeorgiaLanguageKey), Language.USAStateList.AbbreviatedGeorgiaLanguageKey },
                // Hawaii
                { LanguageService.GetString(Language.USAStateList.HawaiiLanguageKey), Language.USAStateList.AbbreviatedHawaiiLanguageKey },
                // Idaho
                { LanguageService.GetString(Language.USAStateList.IdahoLanguageKey), Language.USAStateList.AbbreviatedIdahoLanguageKey },
                // Illinois
                { LanguageService.GetString(Language.USAStateList.IllinoisLanguageKey), Language.USAStateList.AbbreviatedIllinoisLanguageKey },
                // Indiana
                { LanguageService.GetString(Language.USAStateList.IndianaLanguageKey), Language.USAStateList.AbbreviatedIndianaLanguageKey },
                // Iowa
                { LanguageService.GetString(Language.USAStateList.IowaLanguageKey), Language.USAStateList.AbbreviatedIowaLanguageKey },
                // Kansas
                { LanguageService.GetString(Language.USAStateList.KansasLanguageKey), Language.USAStateList.AbbreviatedKansasLanguageKey },
                // Kentucky
                { LanguageService.GetString(Language.USAStateList.KentuckyLanguageKey), Language.USAStateList.AbbreviatedKentuckyLanguageKey },
                // Louisiana
                { LanguageService.GetString(Language.USAStateList.LouisianaLanguageKey), Language.USAStateList.AbbreviatedLouisianaLanguageKey },
                // Maine
                { LanguageService.GetString(Language.USAStateList.MaineLanguageKey), Language.USAStateList.AbbreviatedMaineLanguageKey },
                // Maryland
                { LanguageService.GetString(Language.USAStateList.MarylandLanguageKey), Language.USAStateList.AbbreviatedMarylandLanguageKey },
                // Massachusetts
                { LanguageService.GetString(Language.USAStateList.MassachusettsLanguageKey), Language.USAStateList.AbbreviatedMassachusettsLanguageKey },
                // Michigan
                { LanguageService.GetString(Language.USAStateList.MichiganLanguageKey), Language.USAStateList.AbbreviatedMichiganLanguageKey },
                // Minnesota
                { LanguageService.GetString(Language.USAStateList.MinnesotaLanguageKey), Language.USAStateList.AbbreviatedMinnesotaLanguageKey },
                // Mississippi
                { LanguageService.GetString(Language.USAStateList.MississippiLanguageKey), Language.USAStateList.AbbreviatedMississippiLanguageKey },
                // Missouri
                { LanguageService.GetString(Language.USAStateList.MissouriLanguageKey), Language.USAStateList.AbbreviatedMissouriLanguageKey },
                // Montana
                { LanguageService.GetString(Language.USAStateList.MontanaLanguageKey), Language.USAStateList.AbbreviatedMontanaLanguageKey },
                // Nebraska
                { LanguageService.GetString(Language.USAStateList.NebraskaLanguageKey), Language.USAStateList.AbbreviatedNebraskaLanguageKey },
                // Nevada
                { LanguageService.GetString(Language.USAStateList.NevadaLanguageKey), Language.USAStateList.AbbreviatedNevadaLanguageKey },
                // New Hampshire
                { LanguageService.GetString(Language.USAStateList.NewHampshireLanguageKey), Language.USAStateList.AbbreviatedNewHampshireLanguageKey },
                // New Jersey
                { LanguageService.GetString(Language.USAStateList.NewJerseyLanguageKey), Language.USAStateList.AbbreviatedNewJerseyLanguageKey },
                // New Mexico
                { LanguageService.GetString(Language.USAStateList.NewMexicoLanguageKey), Language.USAStateList.AbbreviatedNewMexicoLanguageKey },
                // New York
                { LanguageService.GetString(Language.USAStateList.NewYorkLanguageKey), Language.USAStateList.AbbreviatedNewYorkLanguageKey },
                // North Carolina
                { LanguageService.GetString(Language.USAStateList.NorthCarolinaLanguageKey), Language.USAStateList.AbbreviatedNorthCarolinaLanguageKey },
                // North Dakota
                { LanguageService.GetString(Language.USAStateList.NorthDakotaLanguageKey), Language.USAStateList.AbbreviatedNorthDakotaLanguageKey },
                // Ohio
                { LanguageService.GetString(Language.USAStateList.OhioLanguageKey), Language.USAStateList.AbbreviatedOhioLanguageKey },
                // Oklahoma
                { LanguageService.GetString(Language.USAStateList.OklahomaLanguageKey), Language.USAStateList.AbbreviatedOklahomaLanguageKey },
                // Oregon
                { LanguageService.GetString(Language.USAStateList.OregonLanguageKey), Language.USAStateList.AbbreviatedOregonLanguageKey },
                // Pennsylvania
                { LanguageService.GetString(Language.USAStateList.PennsylvaniaLanguageKey), Language.USAStateList.AbbreviatedPennsylvaniaLanguageKey },
                // Rhode Island
                { LanguageService.GetString(Language.USAStateList.RhodeIslandLanguageKey), Language.USAStateList.AbbreviatedRhodeIslandLanguageKey },
                // South Carolina
                { LanguageService.GetString(Language.USAStateList.SouthCarolinaLanguageKey), Language.USAStateList.AbbreviatedSouthCarolinaLanguageKey },
                // South Dakota
                { LanguageService.GetString(Language.USAStateList.SouthDakotaLanguageKey), Language.USAStateList.AbbreviatedSouthDakotaLanguageKey },
                // Tennessee
                { LanguageService.GetString(Language.USAStateList.TennesseeLanguageKey), Language.USAStateList.AbbreviatedTennesseeLanguageKey },
                // Texas
                { LanguageService.GetString(Language.USAStateList.TexasLanguageKey), Language.USAStateList.AbbreviatedTexasLanguageKey },
                // Utah
                { LanguageService.GetString(Language.USAStateList.UtahLanguageKey), Language.USAStateList.AbbreviatedUtahLanguageKey },
                // Vermont
                { LanguageService.GetString(Language.USAStateList.VermontLanguageKey), Language.USAStateList.AbbreviatedVermontLanguageKey },
                // Virginia
                { LanguageService.GetString(Language.USAStateList.VirginiaLanguageKey), Language.USAStateList.AbbreviatedVirginiaLanguageKey },
                // Washington
                { LanguageService.GetString(Language.USAStateList.WashingtonLanguageKey), Language.USAStateList.AbbreviatedWashingtonLanguageKey },
                // West Virginia
                { LanguageService.GetString(Language.USAStateList.WestVirginiaLanguageKey), Language.USAStateList.AbbreviatedWestVirginiaLanguageKey },
                // Wisconsin
                { LanguageService.GetString(Language.USAStateList.WisconsinLanguageKey), Language.USAStateList.AbbreviatedWisconsinLanguageKey },
                // Wyoming
                { LanguageService.GetString(Language.USAStateList.WyomingLanguageKey), Language.USAStateList.AbbreviatedWyomingLanguageKey }
            };

        /// <summary>
        /// Canadian counterpart of USAAbbreviationStatesValue, with 13 entries. A province's
        /// GetString text, captured once at initialization, maps to its raw abbreviation key.
        /// Lookups are exact and case-sensitive. Equal GetString text for two provinces would make
        /// Add throw during initialization.
        /// </summary>
        private static readonly IDictionary<string, string> CanadaAbbreviationProvincesValue = new Dictionary<string, string>
            {
                // ALBERTA
                { LanguageService.GetString(Language.CanadaStateList.AlbertaLanguageKey), Language.CanadaStateList.AbbreviatedAlbertaLanguageKey },
                // BRITISH COLUMBIA
                { LanguageService.GetString(Language.CanadaStateList.BritishColumbiaLanguageKey), Language.CanadaStateList.AbbreviatedBritishColumbiaLanguageKey },
                // Manitoba
                { LanguageService.GetString(Language.CanadaStateList.ManitobaLanguageKey), Language.CanadaStateList.AbbreviatedManitobaLanguageKey },
                // NEW BRUNSWICK
                { LanguageService.GetString(Language.CanadaStateList.NewBrunswickLanguageKey), Language.CanadaStateList.AbbreviatedNewBrunswickLanguageKey },
                // NEWFOUNDLAND and LABRADOR
                { LanguageService.GetString(Language.CanadaStateList.NewfoundlandandLabradorLanguageKey), Language.CanadaStateList.AbbreviatedNewfoundlandandLabradorLanguageKey },
                // NORTHWEST TERRITORIES
                { LanguageService.GetString(Language.CanadaStateList.NorthwestTerritoriesLanguageKey), Language.CanadaStateList.AbbreviatedNorthwestTerritoriesLanguageKey },
                // NOVA SCOTIA
                { LanguageService.GetString(Language.CanadaStateList.NovaScotiaLanguageKey), Language.CanadaStateList.AbbreviatedNovaScotiaLanguageKey },
                // NUNAVUT
                { LanguageService.GetString(Language.CanadaStateList.NunavutLanguageKey), Language.CanadaStateList.AbbreviatedNunavutLanguageKey },
                // ONTARIO
                { LanguageService.GetString(Language.CanadaStateList.OntarioLanguageKey), Language.CanadaStateList.AbbreviatedOntarioLanguageKey },
                // PRINCE EDWARD ISLAND
                { LanguageService.GetString(Language.CanadaStateList.PrinceEdwardIslandLanguageKey), Language.CanadaStateList.AbbreviatedPrinceEdwardIslandLanguageKey },
                // QUEBEC
                { LanguageService.GetString(Language.CanadaStateList.QuebecLanguageKey), Language.CanadaStateList.AbbreviatedQuebecLanguageKey },
                // SASKATCHEWAN
                { LanguageService.GetString(Language.CanadaStateList.SaskatchewanLanguageKey), Language.CanadaStateList.AbbreviatedSaskatchewanLanguageKey },
                // YUKON
                { LanguageService.GetString(Language.CanadaStateList.YukonLanguageKey), Language.CanadaStateList.AbbreviatedYukonLanguageKey }
            };

        /// <summary>
        /// C# runs static field initializers in textual order, so the five lists this reads are
        /// already assigned when it runs. If this declaration were moved above one of them, that
        /// list's value would still be null. Dictionary accepts null values without error, so the
        /// lookup would later return null instead of the list. Keys are GetString text of country
        /// keys, compared ignoring case. Example: the United Kingdom's text maps to
        /// UnitedKingdomProvinceList.
        /// </summary>
        private static readonly IDictionary<string, IList<string>> CountryProvincesValue = new Dictionary<string, IList<string>>(StringComparer.OrdinalIgnoreCase)
                                                     {
                                                         {LanguageService.GetString(Language.CountryList.UnitedStatesLanguageKey), USAStateList},
                                                         {LanguageService.GetString(Language.CountryList.CanadaLanguageKey), CanadaProvinceList},
                                                         {LanguageService.GetString(Language.CountryList.AustraliaLanguageKey), AustraliaStateList},
                                                         {LanguageService.GetString(Language.CountryList.NewZealandLanguageKey), NewZealandProvinceList},
                                                         {LanguageService.GetString(Language.CountryList.UnitedKingdomLanguageKey), UnitedKingdomProvinceList}
                                                     };

        /// <summary>
        /// Only the United States and Canada have abbreviation lists, so this holds just those two
        /// entries. The trailing comma and blank line inside the initializer add nothing. It relies
        /// on USAAbbreviationStateList and CanadaAbbreviationProvinceList being declared above, for
        /// the same initialization-order reason as CountryProvincesValue.
        /// </summary>
        private static readonly IDictionary<string, IList<string>> CountryAbbreviationProvincesValue = new Dictionary<string, IList<string>>(StringComparer.OrdinalIgnoreCase)
                                                     {
                                                         {LanguageService.GetString(Language.CountryList.UnitedStatesLanguageKey), USAAbbreviationStateList},
                                                         {LanguageService.GetString(Language.CountryList.CanadaLanguageKey), CanadaAbbreviationProvinceList},

                                                     };
        /// <summary>
        /// Abbreviation-to-full-name tables per country, again only for the United States and
        /// Canada. The outer comparer ignores case, as do the inner tables USAStates and
        /// CanadaProvinces, which are assigned earlier in textual order and so are non-null here.
        /// </summary>
        private static readonly IDictionary<string, IDictionary<string, string>> CountryProvincesDictionaryValue = new Dictionary<string, IDictionary<string, string>>(StringComparer.OrdinalIgnoreCase)
                                                     {
                                                         {LanguageService.GetString(Language.CountryList.UnitedStatesLanguageKey), USAStates},
                                                         {LanguageService.GetString(Language.CountryList.CanadaLanguageKey), CanadaProvinces}
                                                     };
        /// <summary>
        /// Reads the properties USAAbbreviationStates and CanadaAbbreviationProvinces rather than
        /// the fields. Those getters return USAAbbreviationStatesValue and
        /// CanadaAbbreviationProvincesValue, which are declared above and already assigned. The
        /// call stays within the same type initializer and does not start a second one. The outer
        /// lookup ignores case and the inner tables do not. Example: Canada's text, then Quebec's
        /// GetString text, yields Language.CanadaStateList.AbbreviatedQuebecLanguageKey.
        /// </summary>
        private static readonly IDictionary<string, IDictionary<string, string>> CountryAbbreviationProvincesDictionaryValue
                                                         = new Dictionary<string, IDictionary<string, string>>(StringComparer.OrdinalIgnoreCase)
                                                                                               {
                                                                                                   {LanguageService.GetString(Language.CountryList.UnitedStatesLanguageKey), USAAbbreviationStates},
                                                                                                   {
                                                                                                       LanguageService.GetString(Language.CountryList.CanadaLanguageKey),
                                                                                                       CanadaAbbreviationProvinces
                                                                                                   }
                                                                                               };
    }
}
