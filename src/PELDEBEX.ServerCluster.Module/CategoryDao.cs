using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Data access for the categories, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class CategoryDao : ObjectDao<Category>, ICategoryDao
    {
    }
}
