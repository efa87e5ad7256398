/*
 * Declares one empty, named interface for each Waybill data access object and service. Each one
 * only closes a generic base over a Module type. The Waybill record uses entity-level bases, while
 * its discounts, package types, service types, statuses, taxes, company links, contact links and
 * tracking entries use object-level bases. Each of these child types gets a DAO, a history DAO and
 * a history service. Only discount, package type, service type and status also get an
 * IPropertyObjectService.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using System.Linq;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Waybill is the only type in this file closed over IEntityDao; every other DAO here uses
    /// IObjectDao or IObjectHistoryDao.
    /// </summary>
    public interface IWaybillDao : IEntityDao<PELDEBEX.ServerCluster.Module.Waybill>
    {
    }

    /// <summary>
    /// Through IObjectDao&lt;T&gt;, this gets Guid-keyed access, an existence check and
    /// SaveOrUpdate, as do the other IObjectDao interfaces below.
    /// </summary>
    public interface IWaybillDiscountDao : IObjectDao<PELDEBEX.ServerCluster.Module.WaybillDiscount>
    {
    }

    public interface IWaybillDiscountHistoryDao : IObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillDiscountHistory>
    {
    }

    public interface IWaybillDiscountHistoryService : IObjectHistoryService<PELDEBEX.ServerCluster.Module.WaybillDiscountHistory>
    {
    }

    public interface IWaybillDiscountService : IPropertyObjectService<PELDEBEX.ServerCluster.Module.WaybillDiscount>
    {
    }

    /// <summary>
    /// Waybill's history DAO uses the object-level IObjectHistoryDao, while its history service
    /// below uses the entity-level IEntityHistoryService.
    /// </summary>
    public interface IWaybillHistoryDao : IObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillHistory>
    {
    }

    public interface IWaybillHistoryService : IEntityHistoryService<PELDEBEX.ServerCluster.Module.WaybillHistory>
    {
    }

    /// <summary>
    /// Takes two type arguments, the Waybill record and WaybillListView, unlike the single-argument
    /// bases elsewhere in this file.
    /// </summary>
    public interface IWaybillMessageService : IEntityMessageService<PELDEBEX.ServerCluster.Module.Waybill, PELDEBEX.ServerCluster.Module.WaybillListView>
    {
    }

    public interface IWaybillPackageTypeDao : IObjectDao<PELDEBEX.ServerCluster.Module.WaybillPackageType>
    {
    }

    public interface IWaybillPackageTypeHistoryDao : IObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillPackageTypeHistory>
    {
    }

    public interface IWaybillPackageTypeHistoryService : IObjectHistoryService<PELDEBEX.ServerCluster.Module.WaybillPackageTypeHistory>
    {
    }

    /// <summary>
    /// From here on, some type arguments drop the namespace prefix. Both forms name the same Module
    /// types, because this file sits in that namespace.
    /// </summary>
    public interface IWaybillPackageTypeService : IPropertyObjectService<WaybillPackageType>
    {
    }

    public interface IWaybillServiceTypeDao : IObjectDao<PELDEBEX.ServerCluster.Module.WaybillServiceType>
    {
    }

    public interface IWaybillServiceTypeHistoryDao : IObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillServiceTypeHistory>
    {
    }

    public interface IWaybillServiceTypeHistoryService : IObjectHistoryService<WaybillServiceTypeHistory>
    {
    }

    public interface IWaybillServiceTypeService : IPropertyObjectService<WaybillServiceType>
    {
    }

    public interface IWaybillStatusDao : IObjectDao<PELDEBEX.ServerCluster.Module.WaybillStatus>
    {
    }

    public interface IWaybillStatusHistoryDao : IObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillStatusHistory>
    {
    }

    public interface IWaybillStatusHistoryService : IObjectHistoryService<WaybillStatusHistory>
    {
    }

    public interface IWaybillStatusService : IPropertyObjectService<WaybillStatus>
    {
    }

    /// <summary>
    /// Tax, like the company link, contact link and tracking types after it, has a DAO, a history
    /// DAO and a history service, but no IPropertyObjectService.
    /// </summary>
    public interface IWaybillTaxDao : IObjectDao<PELDEBEX.ServerCluster.Module.WaybillTax>
    {
    }

    public interface IWaybillTaxHistoryDao : IObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillTaxHistory>
    {
    }

    public interface IWaybillTaxHistoryService : IObjectHistoryService<WaybillTaxHistory>
    {
    }

    public interface IWaybillToCompanyDao : IObjectDao<PELDEBEX.ServerCluster.Module.WaybillToCompany>
    {
    }

    public interface IWaybillToCompanyHistoryDao : IObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillToCompanyHistory>
    {
    }

    public interface IWaybillToCompanyHistoryService : IObjectHistoryService<WaybillToCompanyHistory>
    {
    }

    public interface IWaybillToContactDao : IObjectDao<PELDEBEX.ServerCluster.Module.WaybillToContact>
    {
    }

    public interface IWaybillToContactHistoryDao : IObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillToContactHistory>
    {
    }

    public interface IWaybillToContactHistoryService : IObjectHistoryService<WaybillToContactHistory>
    {
    }

    public interface IWaybillTrackingDao : IObjectDao<PELDEBEX.ServerCluster.Module.WaybillTracking>
    {
    }

    public interface IWaybillTrackingHistoryDao : IObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillTrackingHistory>
    {
    }

    public interface IWaybillTrackingHistoryService : IObjectHistoryService<WaybillTrackingHistory>
    {
    }
}
