/*
 * Holds the countries, regions, cities and locations lists and answers lookups over them.
 * GetWorldData deserializes the embedded World XML resource on its first call and keeps that one
 * instance in a static field, so every caller shares, and can change, the same lists. Lookups scan
 * the lists in order; single-item ones return the first match or null, and list ones return a new
 * list, empty when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Web.Properties;

namespace PELDEBEX.Utils.Web
{
    [Serializable]
    public class World
    {
        private static World m_worldData;

        private List<Country> countries;
        private List<Region> regions;
        private List<City> cities;
        private List<Location> locations;

        public List<Country> Countries
        {
            get { return countries; }
            set { countries = value; }
        }

        public List<Region> Regions
        {
            get { return regions; }
            set { regions = value; }
        }

        public List<City> Cities
        {
            get { return cities; }
            set { cities = value; }
        }

        public List<Location> Locations
        {
            get { return locations; }
            set { locations = value; }
        }

        /// <summary>
        /// Starting with empty lists lets lookups on a new World return null or an empty list
        /// instead of throwing.
        /// </summary>
        public World()
        {
            Countries = new List<Country>();
            Regions = new List<Region>();
            Cities = new List<City>();
            Locations = new List<Location>();
        }

        public Country GetCountryByName(string countryName)
        {
            return Countries.FirstOrDefault(c => c.Name.EqualsInvariant(countryName));
        }

        public Country GetCountryByCode(string countryCode)
        {
            return Countries.FirstOrDefault(c => c.ISO2.EqualsInvariant(countryCode));
        }

        public Region GetRegionByCode(string regionCode)
        {
            return Regions.FirstOrDefault(r => r.Code.EqualsInvariant(regionCode));
        }

        public List<Region> RegionsByCountry(int countryId)
        {
            return Regions.Where(region => region.CountryId == countryId).ToList();
        }

        public Region GetRegionByCountryCodeAndName(string countryCode, string regionName)
        {
            // An unknown country code makes country null, so country?.Id is null, no int CountryId
            // equals it, and the result is null.
            var country = GetCountryByCode(countryCode);
            return Regions.FirstOrDefault(region => region.CountryId == country?.Id && region.Name.EqualsInvariant(regionName));
        }

        public Region GetRegionByCountryCodeAndCode(string countryCode, string regionCode)
        {
            var country = GetCountryByCode(countryCode);
            return Regions.FirstOrDefault(region => region.CountryId == country?.Id && region.Code.EqualsInvariant(regionCode));
        }

        public List<City> CitiesByRegion(int regionId)
        {
            return Cities.Where(city => city.RegionID == regionId).ToList();
        }

        public static World GetWorldData()
        {
            // The resource is parsed only while the cache is null; later calls return the cached
            // World without reading the resource again.
            return m_worldData ?? (m_worldData = XmlDataClass.FromXml<World>(Resources.World));
        }
    }
}
