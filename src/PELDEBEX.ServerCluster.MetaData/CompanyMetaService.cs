using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.MetaData
{
    /// <summary>Data access for the company custom field definitions, as the WordPress custom field steps take it.</summary>
    public interface ICompanyMetaDao : IObjectDao<CompanyMeta>
    {
    }

    /// <summary>
    /// Data access for the company custom field definitions, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class CompanyMetaDao : ObjectDao<CompanyMeta>, ICompanyMetaDao
    {
    }

    /// <summary>
    /// The company custom field definitions.
    /// </summary>
    public class CompanyMetaService : MetaService<CompanyMeta>, ICompanyMetaService
    {
        public CompanyMetaService(CompanyMetaDao companyMetaDao) : base(companyMetaDao)
        {
        }
    }
}
