using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Data access for PhoneToCalendar rows, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class PhoneToCalendarDao : ObjectDao<PhoneToCalendar>, IPhoneToCalendarDao
    {
    }

    public interface IPhoneToCalendarDao : IObjectDao<PhoneToCalendar>
    {
    }

    /// <summary>
    /// Data access for PhoneToCalendarHistory rows, with all behaviour inherited from ObjectHistoryDao.
    /// </summary>
    public class PhoneToCalendarHistoryDao : ObjectHistoryDao<PhoneToCalendarHistory>, IPhoneToCalendarHistoryDao
    {
    }

    public interface IPhoneToCalendarHistoryDao : IObjectHistoryDao<PhoneToCalendarHistory>
    {
    }

    /// <summary>
    /// Data access for PhoneToCompany rows, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class PhoneToCompanyDao : ObjectDao<PhoneToCompany>, IPhoneToCompanyDao
    {
    }

    public interface IPhoneToCompanyDao : IObjectDao<PhoneToCompany>
    {
    }

    /// <summary>
    /// Data access for PhoneToCompanyHistory rows, with all behaviour inherited from ObjectHistoryDao.
    /// </summary>
    public class PhoneToCompanyHistoryDao : ObjectHistoryDao<PhoneToCompanyHistory>, IPhoneToCompanyHistoryDao
    {
    }

    public interface IPhoneToCompanyHistoryDao : IObjectHistoryDao<PhoneToCompanyHistory>
    {
    }

    /// <summary>
    /// Data access for PhoneToContact rows, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class PhoneToContactDao : ObjectDao<PhoneToContact>, IPhoneToContactDao
    {
    }

    public interface IPhoneToContactDao : IObjectDao<PhoneToContact>
    {
    }

    /// <summary>
    /// Data access for PhoneToContactHistory rows, with all behaviour inherited from ObjectHistoryDao.
    /// </summary>
    public class PhoneToContactHistoryDao : ObjectHistoryDao<PhoneToContactHistory>, IPhoneToContactHistoryDao
    {
    }

    public interface IPhoneToContactHistoryDao : IObjectHistoryDao<PhoneToContactHistory>
    {
    }

    /// <summary>
    /// Data access for PhoneToEmail rows, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class PhoneToEmailDao : ObjectDao<PhoneToEmail>, IPhoneToEmailDao
    {
    }

    public interface IPhoneToEmailDao : IObjectDao<PhoneToEmail>
    {
    }

    /// <summary>
    /// Data access for PhoneToEmailHistory rows, with all behaviour inherited from ObjectHistoryDao.
    /// </summary>
    public class PhoneToEmailHistoryDao : ObjectHistoryDao<PhoneToEmailHistory>, IPhoneToEmailHistoryDao
    {
    }

    public interface IPhoneToEmailHistoryDao : IObjectHistoryDao<PhoneToEmailHistory>
    {
    }

    /// <summary>
    /// Data access for PhoneToInvoice rows, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class PhoneToInvoiceDao : ObjectDao<PhoneToInvoice>, IPhoneToInvoiceDao
    {
    }

    public interface IPhoneToInvoiceDao : IObjectDao<PhoneToInvoice>
    {
    }

    /// <summary>
    /// Data access for PhoneToInvoiceHistory rows, with all behaviour inherited from ObjectHistoryDao.
    /// </summary>
    public class PhoneToInvoiceHistoryDao : ObjectHistoryDao<PhoneToInvoiceHistory>, IPhoneToInvoiceHistoryDao
    {
    }

    public interface IPhoneToInvoiceHistoryDao : IObjectHistoryDao<PhoneToInvoiceHistory>
    {
    }

    /// <summary>
    /// Data access for PhoneToProject rows, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class PhoneToProjectDao : ObjectDao<PhoneToProject>, IPhoneToProjectDao
    {
    }

    public interface IPhoneToProjectDao : IObjectDao<PhoneToProject>
    {
    }

    /// <summary>
    /// Data access for PhoneToProjectHistory rows, with all behaviour inherited from ObjectHistoryDao.
    /// </summary>
    public class PhoneToProjectHistoryDao : ObjectHistoryDao<PhoneToProjectHistory>, IPhoneToProjectHistoryDao
    {
    }

    public interface IPhoneToProjectHistoryDao : IObjectHistoryDao<PhoneToProjectHistory>
    {
    }

    public interface IPhoneVoicemailCaptureHistoryDao : IObjectHistoryDao<PhoneVoicemailCaptureHistory>
    {
    }

    public interface IUserExtensionDao : IObjectDao<UserExtension>
    {
    }

    public interface ICategoryDao : IObjectDao<Category>
    {
    }
}

namespace PELDEBEX.ServerCluster.Relation
{
    public interface IItemNewDao : IObjectDao<ItemNew>
    {
    }

    /// <summary>
    /// Data access for ItemRelation rows, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class ItemRelationDao : ObjectDao<ItemRelation>, IItemRelationDao
    {
    }

    public interface IItemRelationDao : IObjectDao<ItemRelation>
    {
    }
}
