/*
 * Asynchronously loads all phone numbers as a list of strings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSPhoneNumberService
    {
        Task<IList<string>> LoadAll();
    }
}
