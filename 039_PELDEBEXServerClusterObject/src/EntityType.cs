namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// Values are implicit and order-dependent, so append new entity types at the end only.
/// </summary>
public enum EntityType
{
    Category,
    Company,
    Contact,
    Project,
    User,
    Role,
    Document,
    Opportunity,
    Sales,
    Note,
    Email,
    Phone,
    Task,
    Invoice,
    Estimate,
    Calendar,
    Roster,
    Gathering,
    Waybill,
    Ticket,
    SavedSearch,
    SMS,
    Device,
    Event,
    Tag,
    Channel,
    Driver,
    Action,
    Activity,
    File,
    Call,
    NoteType,
    OpportunityCompletedWon,
    RosterMember,
    PostAddress,
    Manager,
    USER = User,
    PARTNER = Contact
}
