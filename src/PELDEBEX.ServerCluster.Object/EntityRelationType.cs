/*
 * Relation kinds numbered from Admin = 0; None is 14, so an unset field reads as Admin, not None.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum EntityRelationType
{
    Admin,
    Business,
    Member,
    Link,
    Reference,
    ContactCompany,
    OpportunityCompany,
    GeneralRelation,
    CategoryOf,
    Project,
    System,
    Deal,
    Default,
    Contact_Opportunity,
    None,
    RelatedTo
}
