/*
 * Declares one method returning a province string computed from a country and a province.
 */
namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IAddressService
    {
        string AdjustProvince(string country, string province);
    }
}
