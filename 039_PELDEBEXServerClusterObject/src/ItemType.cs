namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// None is zero; values are implicit, so append new item types only at the end.
/// </summary>
public enum ItemType
{
    None,
    EntitySummary,
    Calendar,
    Document,
    Email,
    Folder,
    Note,
    Opportunity,
    Sales,
    Recording,
    Phone,
    Scan,
    Task,
    BulkEmail,
    Gathering,
    Roster,
    Invoice,
    Estimate,
    PurchaseOrder,
    Waybill,
    Ticket,
    TicketReply,
    WordPressSite,
    SavedSearch,
    SMS,
    Unknown,
    Leaf,
    Accounting,
    Inventory,
    InventoryProductRelation,
    ProductPackage,
    ProductPackageDetail
}
