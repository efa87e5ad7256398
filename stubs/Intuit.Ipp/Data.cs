// Stand-in for the Intuit IPP .NET SDK (QuickBooks Online): the data types that the QuickBooks
// sync contracts name. They carry no members, as no caller reads one.
namespace Intuit.Ipp.Data
{
    public interface IEntity { }

    public abstract class IntuitEntity : IEntity { }

    public class Customer : IntuitEntity { }

    public abstract class SalesTransaction : IntuitEntity { }

    public class Invoice : SalesTransaction { }

    public class Estimate : SalesTransaction { }

    public class Payment : IntuitEntity { }

    public class Item : IntuitEntity { }

    public class TaxCode : IntuitEntity { }

    public class Term : IntuitEntity { }

    public enum ItemTypeEnum { Assembly, Fixed, Group, Inventory, NonInventory, Service }
}

namespace Intuit.Ipp.Core
{
    /// <summary>Stand-in: the connection to a QuickBooks Online company; no caller builds one.</summary>
    public class ServiceContext { }
}

namespace Intuit.Ipp.DataService
{
    /// <summary>Stand-in: the QuickBooks Online data service; no caller invokes a member.</summary>
    public interface IDataService { }
}
