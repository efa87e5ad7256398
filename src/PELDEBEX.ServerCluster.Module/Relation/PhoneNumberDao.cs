/*
 * Gives PhoneNumber all its data access by inheriting ObjectDao<PhoneNumber> under
 * IPhoneNumberDao.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Relation
{
    public class PhoneNumberDao : ObjectDao<PhoneNumber>, IPhoneNumberDao
    {
    }
}
