/*
 * Asynchronously validates a login input and yields an account; the input type parameter is
 * contravariant.
 */
using System.Threading.Tasks;

namespace PELDEBEX.Utils.WebApi {
    public interface ILoginValidator<in TInput, TAccount>
    {
        Task<TAccount> Validate(TInput input);
    }
}
