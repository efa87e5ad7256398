/*
 * Contract that asynchronously loads phone numbers as a list of strings.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ISMSPhoneNumberService
    {
        Task<IList<String>> LoadAll();
    }
}
