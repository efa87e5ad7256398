using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.MetaData
{
    /// <summary>Data access for the contact custom field definitions, as the WordPress custom field steps take it.</summary>
    public interface IContactMetaDao : IObjectDao<ContactMeta>
    {
    }

    /// <summary>
    /// Data access for the contact custom field definitions, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class ContactMetaDao : ObjectDao<ContactMeta>, IContactMetaDao
    {
    }

    /// <summary>
    /// The contact custom field definitions.
    /// </summary>
    public class ContactMetaService : MetaService<ContactMeta>, IContactMetaService
    {
        public ContactMetaService(ContactMetaDao contactMetaDao) : base(contactMetaDao)
        {
        }
    }
}
