/*
 * Property kinds numbered from 0; the default is PhoneNumber.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum PropertyType
{
    PhoneNumber,
    PostAddress,
    EmailAddress,
    BusinessCard,
    Photo
}
