/*
 * Shared Web API constants, including a maximum page size of 1000.
 */
namespace PELDEBEX.Utils.WebApi
{
    public static class WebApiConstants
    {
        public const int MaxPageSize = 1000;
    }
}
