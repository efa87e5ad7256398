/*
 * Declares how local CompanyLong records and site WordPressCompany records convert into each
 * other, adding one direct method per direction to the generic long-keyed convert service.
 */
using PELDEBEX.ServerCluster.Sync;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyConvertService : ISyncEntityConvertService<long, CompanyLong, WordPressCompany>
    {
        /// <summary>
        /// Turns a CompanyLong into a WordPressCompany; the optional second argument defaults to
        /// null, so callers may leave out an existing target.
        /// </summary>
        WordPressCompany ConvertCompanyToWordPressCompany(CompanyLong companyLong, WordPressCompany wordPressCompany = null);
        /// <summary>
        /// The reverse of the method above: turns a WordPressCompany into a CompanyLong, with an
        /// optional existing CompanyLong that defaults to null.
        /// </summary>
        CompanyLong ConvertWordPressToJalneLix(WordPressCompany wordPressCompany, CompanyLong companyLong = null);
    }
}
