/*
 * Contract that supplies an IssuerOptions object through a single parameterless getter.
 */
using System.Security.Cryptography;
using System.Security.Claims;
using System.ComponentModel.DataAnnotations;

namespace PELDEBEX.Utils.WebApi {
    public interface IIssuerOptionsProvider
    {
        IssuerOptions GetIssuerOptions();
    }
}
